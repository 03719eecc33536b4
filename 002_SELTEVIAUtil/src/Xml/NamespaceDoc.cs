/*
 * Declares an empty internal class with no members, state or behaviour.
 */
namespace SELTEVIA.Util.Xml {
    class NamespaceDoc {
    }
}
