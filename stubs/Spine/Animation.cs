// Stand-in for Spine's runtime (Spine): an animation of a skeleton's data, with its length and the
// events it fires at their times.
using System.Linq;

namespace Spine
{
    public class Animation
    {
        internal readonly Event[] events;

        /// <summary>For the host that lists a skeleton's animations: its name, seconds and events.</summary>
        public Animation(string name, float duration, params Event[] events)
        {
            Name = name;
            Duration = duration;
            this.events = events.OrderBy(e => e.Time).ToArray();
        }

        public string Name { get; }

        public float Duration { get; }

        public override string ToString() => Name;
    }
}
