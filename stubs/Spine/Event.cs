// Stand-in for Spine's Event and EventData: not the real library.
namespace Spine
{
    public class EventData
    {
        public string name;

        public EventData(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class Event
    {
        public EventData data;

        public Event(float time, EventData data)
        {
            Time = time;
            this.data = data;
        }

        public EventData Data
        {
            get { return data; }
        }

        public float Time { get; private set; }
    }
}
