namespace SELTEVIA.Util.Configuration
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
