namespace SELTEVIA.Util.Encoding
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
