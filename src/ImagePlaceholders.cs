using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The art is missing: the designer forms read their image lists from resources under hidden names, which the
/// program doesn't ship, so each list gets blank images, as many as its designer part names.
/// </summary>
internal static class ImagePlaceholders
{
    internal static void Fill(ImageList list, int count)
    {
        while (list.Images.Count < count)
        {
            list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
