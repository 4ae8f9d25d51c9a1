// Stand-in for the Facebook SDK: not the real library. Nobody is logged in.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn
        {
            get { return false; }
        }
    }
}
