/// <summary>Layout settings: the header style and the slot kind of the panels.</summary>
public class LayoutOptionsBase : ServiceKind
{
    protected HeaderStyleSettings amlq;

    protected SlotKind amlr;

    protected WindowBehaviorSettings amls;

    public HeaderStyleSettings HeaderStyle { get => amlq; set => amlq = value; }

    public SlotKind PanelSlot { get => amlr; set => amlr = value; }

    public WindowBehaviorSettings WindowBehavior { get => amls ??= new WindowBehaviorSettings(); set => amls = value; }
}
