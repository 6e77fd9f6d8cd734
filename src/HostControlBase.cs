using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// WinForms control that hosts content of another UI framework and takes the size the content asks for
/// (the content's data context goes through <see cref="System.Windows.Forms.Control.DataContext"/>).
/// </summary>
public abstract class HostControlBase : System.Windows.Forms.Control
{
    private Size contentSize;

    protected HostControlBase()
    {
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
    }

    /// <summary>The size the hosted content asks for; the control takes it unless it is docked or anchored to fill.</summary>
    public Size ContentSize
    {
        get => contentSize;
        set
        {
            if (contentSize == value)
            {
                return;
            }

            contentSize = value;
            if (Dock == DockStyle.None && !value.IsEmpty)
            {
                ClientSize = value;
            }
        }
    }

    public override Size GetPreferredSize(Size proposedSize) => contentSize.IsEmpty ? base.GetPreferredSize(proposedSize) : contentSize;
}
