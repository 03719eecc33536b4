namespace Dorrevia.HRV {
    using System;
    using System.Reflection;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// This class is a copy of the schema generated in the Settings.Designer.cs-file
    /// Reimplementation of the semantic tags Assembly...
    /// </summary>
    internal static class AssemblyConstants {
        #region Constants

        internal const string ProductVersion              = "1.6.1";
        internal const string AssemblyVersion             = "1.6.1.4052";
        internal const string AssemblyFileVersion         = "1.6.1.4052";
        internal const string AssemblyInformationalVersion= "1.6.1";
        internal const string AssemblyProduct             = "HRV PC Tool";
        internal const string AssemblyCompany             = "Dorrevia A/S, Heating Solutions";
        internal const string AssemblyCopyright           = "Copyright © Dorrevia A/S, Heating Solutions 2009-18";
        internal const string AssemblyTrademark           = "";
        #endregion

        #region Static and runtime constants - SubWCRev

        /// The build time of the assembly. Same time within a project; on rebuild of a file only that file will be updated.
        public static DateTime BuildTime {
            get {
                return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:12:33", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
            }
        }
        /// The last revision time of the repository [TimeZone UTC] (Corresponds to SVN $WCDATE$)
        public static DateTime LatestRevisionTime {
            get {
                return DateTime.SpecifyKind(DateTime.ParseExact("2018-12-07 09:11:48", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
            }
        }
        /// The last revision in the repository (Corresponds to SVN $WCREV$). This number is not updated on rebuild, only on 'Update to revision'.
        public static int LatestRevision = int.Parse("4052");
        /// The revision range of the project - might be an empty string if no revision has been committed (yet) (Corresponds to SVN $WCRANGE$)
        public static string RevisionRange => "4052";
        /// If a project has mixed revisions or not (Corresponds to SVN $WCMIXED?Rebuild:...$)
        public static bool HasMixedRevisions => "false".Equals("true");
        /// If a project has local modifications or not (Corresponds to SVN $WCMODS?Rebuild:...$)
        public static bool HasLocalModifications => "false".Equals("true");
        /// The repository url (Corresponds to SVN $WCURL$)
        public static string RepositoryURL => "https://svn.example/svn/Dorrevia_PD/2095 HRV PC-Tool/trunk/vs/HRVPCTool";
        #endregion
    }

}
