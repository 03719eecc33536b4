namespace SELTEVIA.Util.Collections
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
