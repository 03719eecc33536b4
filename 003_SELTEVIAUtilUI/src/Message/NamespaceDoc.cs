// ReSharper disable UnusedMember.Local
// ReSharper disable UnusedAutoPropertyAccessor.Local

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    ///     The <c>SELTEVIA.UtilUI.Message</c> namespace consists of the 
    ///     <see cref="MsgBoxDetails">MsgBoxDetails</see> class that allows the application to 
    ///     display messages to the user via the standard 
    ///     <see cref="System.Windows.Forms.MessageBox">MessageBox</see>, yet still log the information 
    ///     via the <c>SELTEVIA.Util.Logging</c> API.
    /// </summary>
    [CompilerGenerated, ComVisible(false)]
    internal class NamespaceDoc
    {
    }
}
