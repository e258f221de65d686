// Stand-in for Spine's runtime (Spine): an event that a skeleton's animations can fire.
namespace Spine
{
    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
