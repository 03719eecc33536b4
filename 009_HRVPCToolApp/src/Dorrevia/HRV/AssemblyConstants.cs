#pragma warning disable 1591

namespace Dorrevia.HRV
{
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

        /// <summary>
        /// The text is parsed with an exact pattern and the invariant culture, so the machine's
        /// locale cannot change the result. SpecifyKind then labels the value as UTC without
        /// shifting it, and this happens again on every read.
        /// </summary>
        public static System.DateTime BuildTime { get { return System.DateTime.SpecifyKind(System.DateTime.ParseExact("2018-12-07 09:12:33", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), System.DateTimeKind.Utc); } }
        public static System.DateTime LatestRevisionTime { get { return System.DateTime.SpecifyKind(System.DateTime.ParseExact("2018-12-07 09:11:48", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), System.DateTimeKind.Utc); } }

        public static string RevisionRange { get { return "4052"; } }
        /// <summary>
        /// Two fixed strings are compared, so this property and HasLocalModifications always return
        /// false.
        /// </summary>
        public static bool HasMixedRevisions { get { return "false".Equals("true"); } }
        public static bool HasLocalModifications { get { return "false".Equals("true"); } }
        public static string RepositoryURL { get { return "https://svn.example/svn/Dorrevia_PD/2095 HRV PC-Tool/trunk/vs/HRVPCTool"; } }

        /// <summary>
        /// Unlike the members above, this is a writable static field, set once by the type
        /// initializer from the revision text.
        /// </summary>
        public static int LatestRevision = System.Int32.Parse("4052");
    }
}
