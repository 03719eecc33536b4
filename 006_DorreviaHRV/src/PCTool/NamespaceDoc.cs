namespace Dorrevia.HRV.PCTool
{
    internal class NamespaceDoc
    {
    }
}
