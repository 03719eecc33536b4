// ReSharper disable UnusedMember.Local
// ReSharper disable UnusedAutoPropertyAccessor.Local

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace SELTEVIA.UtilUI.Controls.Extensions
{
    /// <summary>
    ///     The <c>SELTEVIA.UtilUI.Controls.Extensions</c> namespace consists of the 
    ///     <see cref="DataGridViewExtensions">DataGridViewExtensions</see> 
    ///     (helper methods for <see cref="System.Windows.Forms.DataGridView">DataGridView</see>).
    /// </summary>
    [CompilerGenerated, ComVisible(false)]
    internal class NamespaceDoc
    {
    }
}
