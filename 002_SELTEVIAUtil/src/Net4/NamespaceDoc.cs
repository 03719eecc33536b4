/*
 * Empty internal class placed in this namespace; it holds no members.
 */
namespace SELTEVIA.Util.Net4
{
    internal class NamespaceDoc
    {}
}
