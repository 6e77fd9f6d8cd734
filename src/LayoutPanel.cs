using DevComponents.DotNetBar;

/// <summary>The ribbon group of the window's layout options: the side of the tray, the place of the spell checker and the lock of the settings panel.</summary>
internal class LayoutPanel : RibbonBar
{
    internal ButtonItem LeftTrayButton { get; } = new ButtonItem("leftTrayButton") { OptionGroup = "tray", AutoCheckOnClick = true };
    internal ButtonItem RightTrayButton { get; } = new ButtonItem("rightTrayButton") { OptionGroup = "tray", AutoCheckOnClick = true };
    internal ButtonItem TopCheckButton { get; } = new ButtonItem("topCheckButton") { OptionGroup = "spellCheck", AutoCheckOnClick = true };
    internal ButtonItem BottomCheckButton { get; } = new ButtonItem("bottomCheckButton") { OptionGroup = "spellCheck", AutoCheckOnClick = true };
    internal ButtonItem LockPanelButton { get; } = new ButtonItem("lockPanelButton") { AutoCheckOnClick = true };

    public LayoutPanel()
    {
        Items.AddRange(new BaseItem[] { LeftTrayButton, RightTrayButton, TopCheckButton, BottomCheckButton, LockPanelButton });
    }
}
