// Stand-in for Spine's runtime (Spine): a slot of a skeleton and the attachment it shows.
namespace Spine
{
    public class Slot
    {
        internal Slot(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>What the slot shows; null shows nothing.</summary>
        public Attachment Attachment { get; set; }

        public override string ToString() => Name;
    }
}
