// Stand-in for the Facebook SDK: not the real library. Only its namespace, which the scripts name.
namespace Facebook.Unity
{
    public static class FB
    {
    }
}
