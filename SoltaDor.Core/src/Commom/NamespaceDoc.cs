/*
 * An empty internal class that holds no members and has no behavior.
 */
namespace SoltaDor.Core.Commom
{
    internal class NamespaceDoc
    {
    }
}
