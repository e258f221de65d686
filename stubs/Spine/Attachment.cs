// Stand-in for Spine's runtime (Spine): what a slot shows (art is not drawn here: a name).
namespace Spine
{
    public class Attachment
    {
        public Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
