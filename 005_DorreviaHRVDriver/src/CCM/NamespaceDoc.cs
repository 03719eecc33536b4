namespace Dorrevia.HRV.Driver.CCM
{
	/// <summary>
	/// The documentation for the namespace.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
