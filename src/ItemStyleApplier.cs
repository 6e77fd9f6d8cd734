/// <summary>
/// Gives each chart page of the entry tabs the value style and its scale slot.
/// </summary>
internal sealed class ItemStyleApplier
{
    public LocaleEntry Style { get; set; }

    public Slot Slot { get; set; }

    public void ApplyStyle(ChartPageHost page) => page.SetStyleAndGroup(Style, Slot);
}
