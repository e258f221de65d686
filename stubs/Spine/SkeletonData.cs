// Stand-in for Spine's runtime (Spine): a skeleton's data, listing its animations, events and skins.
// Where none are listed (a blank placeholder), any animation name is a 1-second animation with no
// events and any skin name an empty skin.
using System;
using System.Linq;

namespace Spine
{
    public class SkeletonData
    {
        public SkeletonData(string name)
        {
            Name = name;
            DefaultSkin = new Skin("default");
            Skins.Add(DefaultSkin);
        }

        public string Name { get; }

        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

        public ExposedList<EventData> Events { get; } = new ExposedList<EventData>();

        public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();

        public Skin DefaultSkin { get; }

        /// <summary>The animation of that name, or null when the data lists others but not it.</summary>
        public Animation FindAnimation(string animationName)
        {
            Animation found = Animations.FirstOrDefault(a => a.Name == animationName);
            if (found == null && Animations.Count == 0 && animationName != null)
            {
                found = new Animation(animationName, 1f);
            }
            return found;
        }

        public EventData FindEvent(string eventDataName) => Events.FirstOrDefault(e => e.Name == eventDataName);

        /// <summary>The skin of that name, or null when the data lists other skins but not it.</summary>
        public Skin FindSkin(string skinName)
        {
            Skin found = Skins.FirstOrDefault(s => s.Name == skinName);
            if (found == null && Skins.Count == 1 && skinName != null)
            {
                found = new Skin(skinName);
            }
            return found;
        }

        internal Animation GetAnimation(string animationName)
        {
            return FindAnimation(animationName) ?? throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
        }

        public override string ToString() => Name;
    }
}
