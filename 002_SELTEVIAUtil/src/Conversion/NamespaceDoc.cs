namespace SELTEVIA.Util.Conversion
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
