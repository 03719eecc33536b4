/*
 * Empty internal class placed in this namespace; it holds no members.
 */
namespace SELTEVIA.Util.Logging.Log4Net
{
    internal class NamespaceDoc
    {}
}
