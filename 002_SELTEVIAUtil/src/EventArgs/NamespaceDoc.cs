/*
 * Empty internal class placed in this namespace; it holds no members.
 */
namespace SELTEVIA.Util.EventArgs
{
    internal class NamespaceDoc
    {}
}
