namespace Dorrevia.HRV.Driver.CCM.Diagnostic
{
	/// <summary>
	/// The documentation for the namespace.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
