using System.Reflection;
using System.Runtime.InteropServices;
using Dorrevia.HRV;

[assembly: AssemblyTitle(AssemblyConstants.AssemblyProduct)]
[assembly: AssemblyProduct(AssemblyConstants.AssemblyProduct)]
[assembly: AssemblyCompany(AssemblyConstants.AssemblyCompany)]
[assembly: AssemblyCopyright(AssemblyConstants.AssemblyCopyright)]
[assembly: AssemblyTrademark(AssemblyConstants.AssemblyTrademark)]
[assembly: AssemblyVersion(AssemblyConstants.AssemblyVersion)]
[assembly: AssemblyFileVersion(AssemblyConstants.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(AssemblyConstants.AssemblyInformationalVersion)]
[assembly: ComVisible(false)]
