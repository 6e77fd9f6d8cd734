/// <summary>
/// Text shown as a link; the link styles (<see cref="ButtonThemeFactory.BuildHyperlinkStyles"/>) colour and underline it.
/// </summary>
public class HyperlinkControl : TextBlock
{
}
