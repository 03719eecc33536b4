// ReSharper disable UnusedMember.Local
// ReSharper disable UnusedAutoPropertyAccessor.Local

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace SELTEVIA.UtilUI.Diagnostics
{
    /// <summary>
    ///   The <c>SELTEVIA.UtilUI.Diagnostics</c> namespace consists of various <i>Debug, Trace, 
    ///   Process</i> and other diagnostics related classes and additions.
    /// </summary>
    [CompilerGenerated, ComVisible(false)]
    internal class NamespaceDoc
    {
    }
}
