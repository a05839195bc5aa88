using Spine;
using UnityEngine;

/// <summary>
/// Dresses a skeleton's slots with textures.
/// </summary>
public class SkeletonAnimationDressup
{
    /// <summary>
    /// Puts a region attachment named and sized after the texture into the slot.
    /// </summary>
    public static RegionAttachment CreateRegionAttachmentByTexture(Slot slot, Texture2D texture)
    {
        RegionAttachment attachment = new RegionAttachment(texture.name);
        attachment.Width = texture.width;
        attachment.Height = texture.height;
        slot.Attachment = attachment;
        return attachment;
    }
}
