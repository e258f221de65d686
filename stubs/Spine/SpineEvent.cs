// Stand-in for Spine's runtime (Spine.Unity): marks a string field as an event name (editor
// metadata only).
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineEvent : Attribute
    {
        public SpineEvent(string startsWith = "", string dataField = "")
        {
        }
    }
}
