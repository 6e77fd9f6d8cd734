using Avalonia.Media.Imaging;

/// <summary>
/// Content of the tip window (<see cref="TipsHost"/>): a title, an image and lines of text.
/// </summary>
public class CardItem
{
    public string Title { get; set; }

    public string Subtitle { get; set; }

    public string Caption { get; set; }

    public string Footer { get; set; }

    public string Tooltip { get; set; }

    public Bitmap Image { get; set; }
}
