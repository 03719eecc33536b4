namespace Dorrevia.HRV.PCTool
{
    /// <summary>
    /// General Dorrevia HRV PC Tool classes and support.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
