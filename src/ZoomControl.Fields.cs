internal partial class ZoomControl
{
    /// <summary>
    /// Declares fields only: a ribbon bar with its button and label items, an Infragistics numeric
    /// editor and a super tooltip, plus two plain state fields and the components container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Starts false, as any bool field does, until it is assigned.
    /// </summary>
    private bool isInitializing;
    /// <summary>
    /// Starts at TimeSpan.Zero, the default of a TimeSpan field, until it is assigned.
    /// </summary>
    private System.TimeSpan timeToSync;
    private DevComponents.DotNetBar.RibbonBar ribbonBar3;
    private DevComponents.DotNetBar.ButtonItem btnSpeed;
    private DevComponents.DotNetBar.LabelItem buttonX33;
    private DevComponents.DotNetBar.ButtonItem b42;
    private DevComponents.DotNetBar.ButtonItem b43;
    private DevComponents.DotNetBar.ButtonItem b44;
    private DevComponents.DotNetBar.ButtonItem b419;
    private DevComponents.DotNetBar.ButtonItem b420;
    private DevComponents.DotNetBar.ButtonItem b421;
    private DevComponents.DotNetBar.LabelItem buttonX16;
    private DevComponents.DotNetBar.ButtonItem b413;
    private DevComponents.DotNetBar.ButtonItem b414;
    private DevComponents.DotNetBar.ButtonItem b415;
    private DevComponents.DotNetBar.ButtonItem b422;
    private DevComponents.DotNetBar.ButtonItem b423;
    private DevComponents.DotNetBar.ButtonItem b424;
    private DevComponents.DotNetBar.LabelItem buttonX31;
    private DevComponents.DotNetBar.ButtonItem b11;
    private DevComponents.DotNetBar.ButtonItem b0;
    private DevComponents.DotNetBar.ButtonItem buttonItem52;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor numProgress;
    private DevComponents.DotNetBar.SuperTooltip superTooltip1;
}
