/*
 * An empty class in the SoltaDor.Core.Control namespace, with no members.
 */
namespace SoltaDor.Core.Control
{
    class NamespaceDoc
    {
    }
}
