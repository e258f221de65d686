// Stand-in for Spine's runtime (Spine): a skeleton's state (skin, slots, horizontal scale, colour)
// built from its data. Slots are made on the first call that names them, each showing in its setup
// pose the attachment named after it.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        private readonly List<Slot> slots = new List<Slot>();

        internal Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; }

        public Skin Skin { get; private set; }

        public float ScaleX { get; set; } = 1f;

        /// <summary>Mirrored horizontally: a negative ScaleX.</summary>
        public bool FlipX
        {
            get => ScaleX < 0f;
            set => ScaleX = Math.Abs(ScaleX) * (value ? -1f : 1f);
        }

        public float R { get; set; } = 1f;

        public float G { get; set; } = 1f;

        public float B { get; set; } = 1f;

        public float A { get; set; } = 1f;

        public void SetSkin(string skinName)
        {
            SetSkin(Data.FindSkin(skinName) ?? throw new ArgumentException("Skin not found: " + skinName, nameof(skinName)));
        }

        /// <summary>Uses the new skin; slots showing an attachment the new skin has by that name
        /// show the new skin's.</summary>
        public void SetSkin(Skin newSkin)
        {
            foreach (Slot slot in slots)
            {
                Attachment replacement = slot.Attachment == null ? null : newSkin?.GetAttachment(slot.Name, slot.Attachment.Name);
                if (replacement != null)
                {
                    slot.Attachment = replacement;
                }
            }
            Skin = newSkin;
        }

        /// <summary>Each slot shows its setup attachment again, from the skin, else the default skin.</summary>
        public void SetSlotsToSetupPose()
        {
            foreach (Slot slot in slots)
            {
                slot.Attachment = GetAttachment(slot.Name, slot.Name);
            }
        }

        public Slot FindSlot(string slotName)
        {
            Slot slot = slots.Find(s => s.Name == slotName);
            if (slot == null)
            {
                slot = new Slot(slotName);
                slot.Attachment = GetAttachment(slotName, slotName);
                slots.Add(slot);
            }
            return slot;
        }

        /// <summary>Shows the named attachment in the slot; null shows nothing there.</summary>
        public void SetAttachment(string slotName, string attachmentName)
        {
            FindSlot(slotName).Attachment = attachmentName == null ? null : GetAttachment(slotName, attachmentName);
        }

        // From the skin, else the default skin, else blank art under that name.
        private Attachment GetAttachment(string slotName, string attachmentName)
        {
            return Skin?.GetAttachment(slotName, attachmentName) ?? Data.DefaultSkin.GetAttachment(slotName, attachmentName) ?? new Attachment(attachmentName);
        }

        public override string ToString() => Data.Name;
    }
}
