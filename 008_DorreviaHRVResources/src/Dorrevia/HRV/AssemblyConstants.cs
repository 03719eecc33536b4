using System;
namespace Dorrevia.HRV
{
   /// <summary>
   /// Stores constant information about the assembly.
   /// </summary>
   internal static class AssemblyConstants
   {
    /// <summary>
    /// ProductVersion  
    /// </summary>
    internal const string ProductVersion = "1.6.1";
    /// <summary>
    /// AssemblyVersion  
    /// </summary>
    internal const string AssemblyVersion = "1.6.1.4052";
    /// <summary>
    /// AssemblyFileVersion  
    /// </summary>
    internal const string AssemblyFileVersion = "1.6.1.4052";
    /// <summary>
    /// AssemblyInformationalVersion  
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.6.1";
    /// <summary>
    /// AssemblyProduct 
    /// </summary>
    internal const string AssemblyProduct = "HRV PC Tool";

    /// <summary>
    /// AssemblyCompany  
    /// </summary>
    internal const string AssemblyCompany = "Dorrevia A/S, Heating Solutions";

    /// <summary>
    /// AssemblyCopyright
    /// </summary>
    internal const string AssemblyCopyright = "Copyright © Dorrevia A/S, Heating Solutions 2009-18";

    /// <summary>
    /// AssemblyTrademark 
    /// </summary>
    internal const string AssemblyTrademark = "";
    /// <summary>
    /// Gets the build Time  
    ///  </summary>
    public static DateTime BuildTime
    {
     get { return DateTime.SpecifyKind(System.DateTime.ParseExact("2018-12-07 09:12:33", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc); }
    }
    /// <summary>
    /// Gets the time of the latest revision  
    ///  </summary>
    public static DateTime LatestRevisionTime
    {
     get { return DateTime.SpecifyKind(System.DateTime.ParseExact("2018-12-07 09:11:48", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc); }
    }
    /// <summary>
    /// Gets the range of revisions for this build. e.g 4011, 4013:4014, 4023  
    ///  </summary>
    public static string RevisionRange
    {
     get { return "4052"; }
    }
    /// <summary>
    /// Gets a value indicating whether this revision has mixed revisions.
    ///  </summary>
    public static bool HasMixedRevisions
    {
     get { return "false".Equals("true"); }
    }
    /// <summary>
    /// Gets a value indicating whether this revision has local modifications.
    ///  </summary>
    public static bool HasLocalModifications
    {
     get { return "false".Equals("true"); }
    }
    /// <summary>
    /// Gets the Respository URL.  
    ///  </summary>
    public static string RepositoryURL
    {
     get { return "https://svn.repo.example/svn/Dorrevia_PD/2095 HRV PC-Tool/trunk/vs/HRVPCTool"; }
    }
   /// <summary>
   /// Gets the latest revision. 
   /// </summary>
   public static int LatestRevision = int.Parse("4052");
 }
}
