/*
 * An empty class in the SoltaDor.Core.Inteface namespace, with no members.
 */
namespace SoltaDor.Core.Inteface
{
    class NamespaceDoc
    {
    }
}
