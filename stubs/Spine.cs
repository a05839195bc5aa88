// Stand-in for the Spine runtime (Spine, Spine.Unity): the skeleton data is art that is not here,
// so FindSlot makes the named slot on first use.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Attachment
    {
        public Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name)
        {
        }

        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Slot
    {
        public Attachment Attachment { get; set; }
    }

    public class Skeleton
    {
        private readonly Dictionary<string, Slot> m_slots = new Dictionary<string, Slot>();

        public Slot FindSlot(string slotName)
        {
            if (!m_slots.ContainsKey(slotName))
            {
                m_slots[slotName] = new Slot();
            }
            return m_slots[slotName];
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
    }
}
