namespace Dorrevia.HRV
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Constants describing the assembly and the build.
	/// </summary>
	internal static class AssemblyConstants
	{
		internal const string ProductVersion = "1.6.1";
		internal const string AssemblyVersion = "1.6.1.4052";
		internal const string AssemblyFileVersion = "1.6.1.4052";
		internal const string AssemblyInformationalVersion = "1.6.1";
		internal const string AssemblyProduct = "HRV PC Tool";
		internal const string AssemblyCompany = "Dorrevia A/S, Heating Solutions";
		internal const string AssemblyCopyright = "Copyright © Dorrevia A/S, Heating Solutions 2009-18";
		internal const string AssemblyTrademark = "";

		public static int LatestRevision = int.Parse("4052");

		/// <summary>
		/// Gets the time of the build.
		/// </summary>
		public static DateTime BuildTime
		{
			get { return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:12:33", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc); }
		}

		/// <summary>
		/// Gets the time of the latest revision.
		/// </summary>
		public static DateTime LatestRevisionTime
		{
			get { return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:11:48", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc); }
		}

		/// <summary>
		/// Gets the revision range.
		/// </summary>
		public static string RevisionRange
		{
			get { return "4052"; }
		}

		/// <summary>
		/// Gets a value indicating whether the build has mixed revisions.
		/// </summary>
		public static bool HasMixedRevisions
		{
			get { return "false".Equals("true"); }
		}

		/// <summary>
		/// Gets a value indicating whether the build has local modifications.
		/// </summary>
		public static bool HasLocalModifications
		{
			get { return "false".Equals("true"); }
		}

		/// <summary>
		/// Gets the repository URL.
		/// </summary>
		public static string RepositoryURL
		{
			get { return "https://svn.example/svn/project/trunk/vs/HRVPCTool"; }
		}
	}
}
