/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Runtime.CompilerServices;
using SELTEVIA.CommChannel;

namespace Dorrevia.HRV.Driver.Data
{
	internal class NamespaceDoc
	{
	}
}
