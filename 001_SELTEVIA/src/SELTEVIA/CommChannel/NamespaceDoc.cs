using System.Runtime.CompilerServices;
using System.Security;
using System.Resources;


namespace SELTEVIA.CommChannel {
	/// <summary>
	/// <para>General communication interface that allows the user to:<br/><br/></para>
	/// <para>- Open and close the communication channel.<br/></para>
	/// <para>- Read, write and wait data available.<br/></para>
	/// <para>- Manage buffers.<br/><br/></para>
	/// <para>Provides read and write access to the buffers.<br/><br/></para>
	/// <para>Support basic IO types (bytes, word, integers and arrays).</para>
	/// </summary>
	class NamespaceDoc {
	}
}
