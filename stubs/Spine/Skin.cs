// Stand-in for Spine's runtime (Spine): a skin, the attachments it puts in slots by slot and name.
using System.Collections.Generic;

namespace Spine
{
    public class Skin
    {
        internal readonly Dictionary<(string slot, string name), Attachment> attachments = new Dictionary<(string, string), Attachment>();

        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>For the host that fills a skin: the attachment it has in a slot under a name.</summary>
        public void SetAttachment(string slotName, string name, Attachment attachment) => attachments[(slotName, name)] = attachment;

        /// <summary>Adds the other skin's attachments, replacing those with the same slot and name.</summary>
        public void AddSkin(Skin skin)
        {
            foreach (var pair in skin.attachments)
            {
                attachments[pair.Key] = pair.Value;
            }
        }

        internal Attachment GetAttachment(string slotName, string name) => attachments.TryGetValue((slotName, name), out Attachment found) ? found : null;

        public override string ToString() => Name;
    }
}
