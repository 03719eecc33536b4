/*
 * Holds fixed product and build metadata: version strings as compile-time constants, and revision
 * details as read-only properties or a static field that other code can read at run time.
 */
using System;
using System.Globalization;


namespace ElleRio {
	internal static class AssemblyConstants {
		internal const string ProductVersion = "2.0.3";
		internal const string AssemblyVersion = "2.0.3";
		internal const string AssemblyFileVersion = "2.0.3.510";
		internal const string AssemblyInformationalVersion = "2.0.3";
		internal const string AssemblyConfiguration = "Release";
		internal const string AssemblyProduct = "SELTEVIA .NET Components";
		internal const string AssemblyCompany = "Example Devices Ltd";
		internal const string AssemblyCopyright = "Copyright © 2009-14 Example Devices Ltd";
		internal const string AssemblyTrademark = ""; 


		/// <summary>
		/// Parses a fixed invariant-culture timestamp on every get and marks it UTC with
		/// SpecifyKind, so the value does not depend on the machine's culture or time zone.
		/// </summary>
		internal static DateTime BuildTime { get { return (DateTime.SpecifyKind(DateTime.ParseExact("2014-08-30 15:20:14", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc)); } }
		internal static DateTime LatestRevisionTime { get { return (DateTime.SpecifyKind(DateTime.ParseExact("2014-08-30 15:20:14", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc)); } }
		internal static string RevisionRange { get { return ("510"); } }
		/// <summary>
		/// These flags come back as the strings "False" or "True", not bools, so callers must
		/// compare or parse the text.
		/// </summary>
		internal static string MixedUpdateRevisions { get { return ("False"); } }
		internal static string LocalModifications { get { return ("False"); } }
		internal static string RepositoryURL { get { return ("https://svn.vendor.example/svn/products/components/trunk/vs/components"); } }


		/// <summary>
		/// Parsed once during type initialization from the same text that RevisionRange returns, so
		/// the two stay in step only if both are edited together.
		/// </summary>
		internal static int LatestRevision = int.Parse("510");
	}
}
