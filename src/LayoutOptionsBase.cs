/// <summary>Layout settings: the header style and the slot kind of the panels.</summary>
public class LayoutOptionsBase : ServiceKind
{
    protected HeaderStyleSettings headerStyle;

    protected SlotKind panelSlot;

    protected WindowBehaviorSettings windowBehavior;

    public HeaderStyleSettings HeaderStyle { get => headerStyle; set => headerStyle = value; }

    public SlotKind PanelSlot { get => panelSlot; set => panelSlot = value; }

    public WindowBehaviorSettings WindowBehavior { get => windowBehavior ??= new WindowBehaviorSettings(); set => windowBehavior = value; }
}
