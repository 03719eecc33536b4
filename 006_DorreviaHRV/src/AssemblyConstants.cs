using System;
using System.Globalization;
using System.Reflection;

namespace Dorrevia.HRV
{
    /// <summary>
    /// Definitions of project's assembly constants.
    /// </summary>
    static class AssemblyConstants
    {
        internal const string ProductVersion = @"1.6.1";

        internal const string AssemblyVersion = ProductVersion + ".4052";
        internal const string AssemblyFileVersion = AssemblyVersion;
        internal const string AssemblyInformationalVersion = ProductVersion;

        internal const string AssemblyProduct = @"HRV PC Tool";
        internal const string AssemblyCompany = @"Dorrevia A/S, Heating Solutions";
        internal const string AssemblyCopyright = @"Copyright © Dorrevia A/S, Heating Solutions 2009-18";
        internal const string AssemblyTrademark = @"";

        /// <summary>
        /// Build time in UTC.
        /// </summary>
        public static DateTime BuildTime
        {
            get { return DateTime.SpecifyKind(DateTime.ParseExact(@"2018-12-07 09:12:33", @"yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc); }
        }

        /// <summary>
        /// Latest revision time in UTC or <see cref="DateTime.MinValue"/>.
        /// </summary>
        public static DateTime LatestRevisionTime
        {
            get { return DateTime.SpecifyKind(DateTime.ParseExact(@"2018-12-07 09:11:48", @"yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc); }
        }

        /// <summary>
        /// Revision range from SubWCRev
        /// </summary>
        public static string RevisionRange
        {
            get
            { return "4052"; }
        }

        /// <summary>
        /// Does the working copy have revisions spanning a range inside itself (mixed revisions)?
        /// </summary>
        public static bool HasMixedRevisions
        {
            get { return @"false".Equals(@"true"); }
        }

        /// <summary>
        /// Are there any local changes (including modified/added/deleted/unversioned items)?
        /// </summary>
        public static bool HasLocalModifications
        {
            get { return @"false".Equals(@"true"); }
        }

        /// <summary>
        /// Working copy URL.
        /// </summary>
        public static string RepositoryURL
        {
            get { return @"https://svn.example/svn/projects/HRV PC-Tool/trunk/vs/HRVPCTool"; }
        }

        public static int LatestRevision = Int32.Parse(AssemblyConstants.RevisionRange);
    }
}
