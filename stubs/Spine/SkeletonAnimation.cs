// Stand-in for spine-unity's SkeletonAnimation: not the real library.
namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        public void ClearState()
        {
            if (state != null) state.ClearTracks();
        }
    }
}
