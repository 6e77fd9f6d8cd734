using System;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;

/// <summary>Hooks through which controls get their images: the default image, and how an image is set on a control.</summary>
public static class ControlImageHooks
{
    /// <summary>Gives the image a control shows while none is set for it.</summary>
    public static Func<Image> DefaultImage { get; set; }

    /// <summary>Gives the action that sets an image on a control.</summary>
    public static Func<Action<Control, Image>> ImageSetter { get; set; }
}
