// Stand-in for Spine's Animation: not the real library.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        internal readonly List<Event> events;

        internal Animation(string name, float duration, List<Event> events)
        {
            Name = name;
            Duration = duration;
            this.events = events;
            this.events.Sort((a, b) => a.Time.CompareTo(b.Time));
        }

        public string Name { get; private set; }

        public float Duration { get; private set; }
    }
}
