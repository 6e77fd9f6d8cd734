/// <summary>Layout settings: the header style and the slot kind of the panels.</summary>
public class abw : ServiceKind
{
    protected HeaderStyleSettings amlq;

    protected SlotKind amlr;

    public HeaderStyleSettings HeaderStyle { get => amlq; set => amlq = value; }

    public SlotKind PanelSlot { get => amlr; set => amlr = value; }
}
