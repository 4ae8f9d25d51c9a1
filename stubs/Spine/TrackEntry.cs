// Stand-in for Spine's TrackEntry: not the real library.
namespace Spine
{
    public class TrackEntry
    {
        internal TrackEntry next;
        internal float delay;
        internal bool applied;
        internal int loopsDone;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public int TrackIndex { get; private set; }

        public Animation Animation { get; private set; }

        public bool Loop { get; set; }

        public float TimeScale { get; set; } = 1;

        /// <summary>
        /// Spine's TrackEntry lets any caller set TrackTime, but here only this assembly can set
        /// it.
        /// </summary>
        public float TrackTime { get; internal set; }
    }
}
