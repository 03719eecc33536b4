// ReSharper disable UnusedMember.Local
// ReSharper disable UnusedAutoPropertyAccessor.Local

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace SELTEVIA.UtilUI.Logging
{
    /// <summary>
    ///     The <c>SELTEVIA.UtilUI.Logging</c> namespace consists of the 
    ///     <see cref="LogView">LogView</see> class that allows the application to 
    ///     present (view) logging information gathered by the 
    ///     <c>SELTEVIA.Util.Logging</c> API.
    /// </summary>
    [CompilerGenerated, ComVisible(false)]
    internal class NamespaceDoc
    {
    }
}
