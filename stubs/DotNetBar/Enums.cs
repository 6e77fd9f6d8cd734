// Stand-in for the DevComponents DotNetBar enums that the program uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    [Flags]
    public enum eTaskDialogButton { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Close = 16 }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eTooltipColor { System, Default, Gray, Gray40, Lime, Office2003, Yellow, Cream, DarkTourquaise }
    public enum eTaskDialogResult { None, Ok, Yes, No, Cancel, Close, Custom1 }
    public enum eTaskDialogIcon { None, Information, Exclamation, Stop, Help }
    public enum eTaskDialogBackgroundColor { Default, DarkBlue }
    public enum eCornerType { Square, Rounded }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eButtonColor { Flat, Office2007WithBackground, OrangeWithBackground }
    public enum eStyleBorderType { None, Solid }
    /// <summary>
    /// Only two of the library's styles are declared here, while the library lists many more, so
    /// the numeric values of these members need not match the library's.
    /// </summary>
    public enum eDotNetBarStyle { Office2007, StyleManagerControlled }
    public enum eBorderType { None, SingleLine }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eButtonTextAlignment { Center, Left, Right }
    public enum eGrabHandleStyle { None, ResizeHandle }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eBackgroundImagePosition { Stretch, Tile }
    public enum eShortcut { None, CtrlC, CtrlO, CtrlS, CtrlV }
    public enum eItemAlignment { Near, Far }
    public enum eBarType { Toolbar, StatusBar }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eLayoutType { Toolbar, DockContainer }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eOrientation { Horizontal, Vertical }
    public enum eRibbonTabColor { Default, Blue }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTabStripStyle { Office2007Dock, Office2007Document }
}
