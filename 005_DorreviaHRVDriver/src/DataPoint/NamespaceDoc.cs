namespace Dorrevia.HRV.Driver.DataPoint
{
	/// <summary>
	/// The documentation for the namespace.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
