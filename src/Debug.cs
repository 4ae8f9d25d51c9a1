/*
 * Declares an empty static class named Debug inside the DebugX namespace.
 */
namespace DebugX
{
    public static class Debug
    {
    }
}
