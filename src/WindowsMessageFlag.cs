/// <summary>The window messages a themed ribbon form handles itself (winuser.h values).</summary>
public enum WindowsMessageFlag
{
    /// <summary>
    /// Every value is given explicitly, so members can be reordered or added without shifting any
    /// existing value.
    /// </summary>
    WM_SETTEXT = 0x000C,
    WM_GETMINMAXINFO = 0x0024,
    WM_MOUSEACTIVATE = 0x0021,
    WM_WINDOWPOSCHANGED = 0x0047,
    WM_SETICON = 0x0080,
    WM_NCCALCSIZE = 0x0083,
    WM_NCHITTEST = 0x0084,
    WM_NCPAINT = 0x0085,
    WM_NCACTIVATE = 0x0086,
    WM_NCUAHDRAWCAPTION = 0x00AE,
    WM_NCMOUSEMOVE = 0x00A0,
    WM_NCLBUTTONDOWN = 0x00A1,
    WM_NCLBUTTONUP = 0x00A2,
    WM_NCLBUTTONDBLCLK = 0x00A3,
    WM_INITMENUPOPUP = 0x0117,
    WM_UAHDRAWMENU = 0x0091,
    WM_NCMOUSELEAVE = 0x02A2,
}
