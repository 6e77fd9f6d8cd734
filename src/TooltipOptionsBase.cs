/// <summary>Tooltip settings: the fonts of the tooltip's text and of its title.</summary>
public class TooltipOptionsBase : ConfigBase
{
    protected FontContext ammd;

    protected FontContext ammg;

    public FontContext TextFont { get => ammd; set => ammd = value; }

    public FontContext TitleFont { get => ammg; set => ammg = value; }
}
