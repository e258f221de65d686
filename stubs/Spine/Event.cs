// Stand-in for Spine's runtime (Spine): an event placed at a time of an animation.
namespace Spine
{
    public class Event
    {
        /// <summary>For the host that lists an animation's events.</summary>
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }

        public EventData Data { get; }

        public float Time { get; }

        public override string ToString() => Data.Name;
    }
}
