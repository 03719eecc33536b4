namespace SELTEVIA.Util.Async
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
