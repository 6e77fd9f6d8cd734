using Control = System.Windows.Forms.Control;

/// <summary>Brackets many changes of a control so that it lays out and draws once afterwards.</summary>
public static class LayoutHelper
{
    public static void BeginUpdate(Control control, bool suspendLayout) => RedrawHelper.Suspend(control, suspendLayout);

    public static void EndUpdate(Control control, bool invalidate, bool invalidateChildren, bool resumeLayout)
        => RedrawHelper.Resume(control, invalidate, invalidateChildren, resumeLayout);
}
