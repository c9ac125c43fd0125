/*
 * Holds the one lock shared for access to the channel-data snapshot.
 */
namespace DalteTix
{
    internal static class Globals
    {
        internal static object Lock = new object();
    }
}
