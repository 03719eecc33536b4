/*
 * Holds fixed product, assembly and revision metadata as constants and static members. The two
 * time properties parse a fixed text stamp again on every call and mark the result as UTC.
 */
using System;

namespace Dorrevia.HRV
{
	internal static class AssemblyConstants
	{
	    internal const string ProductVersion             = "1.6.1";
	    internal const string AssemblyVersion            = "1.6.1.4052";
	    internal const string AssemblyFileVersion        = "1.6.1.4052";
	    internal const string AssemblyInformationalVersion = "1.6.1";
	    internal const string AssemblyProduct            = "HRV PC Tool";
	    internal const string AssemblyCompany            = "Dorrevia A/S, Heating Solutions";
	    internal const string AssemblyCopyright          = "Copyright © Dorrevia A/S, Heating Solutions 2009-18";
	    internal const string AssemblyTrademark          = "";
	    public static DateTime BuildTime
	    {
	        // ParseExact with the invariant culture keeps parsing independent of the machine's
	        // locale. SpecifyKind only labels the parsed value as UTC; it does not convert it.
	        get { return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:12:33", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc); }
	    }
	    public static DateTime LatestRevisionTime
	    {
	        get { return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:11:48", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc); }
	    }
	    public static string RevisionRange
	    {
	        get { return "4052"; }
	    }
	    public static bool HasMixedRevisions
	    {
	        // Comparing two different literals makes this always false, and HasLocalModifications
	        // below works the same way.
	        get { return "false".Equals("true"); }
	    }
	    public static bool HasLocalModifications
	    {
	        get { return "false".Equals("true"); }
	    }
	    public static string RepositoryURL
	    {
	        get { return "https://svn.example/svn/Dorrevia_PD/2095 HRV PC-Tool/trunk/vs/HRVPCTool"; }
	    }
		/// <summary>
		/// This is parsed once when the class is initialized, so a non-numeric string here would
		/// surface as a TypeInitializationException on first use of the class.
		/// </summary>
		public static int LatestRevision = int.Parse("4052");
	}
}
