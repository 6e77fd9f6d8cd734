/// <summary>Tooltip settings: the fonts of the tooltip's text and of its title.</summary>
public class TooltipOptionsBase : ConfigBase
{
    protected FontContext textFont;

    protected FontContext titleFont;

    public FontContext TextFont { get => textFont; set => textFont = value; }

    public FontContext TitleFont { get => titleFont; set => titleFont = value; }
}
