using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;

/// <summary>Puts windows back where they were and remembers where they are.</summary>
public static class WindowPlacement
{
    private static readonly ConditionalWeakTable<Form, WindowPlacementSettings> placements = new();

    /// <summary>
    /// Before the window is shown (<paramref name="loaded"/> false) it gets its remembered bounds, when they lie on a
    /// screen; once loaded it gets its remembered state. From then on <see cref="Save"/> remembers it.
    /// </summary>
    public static void Apply(Form form, WindowPlacementSettings settings, bool loaded)
    {
        if (form == null || settings == null)
            return;
        placements.AddOrUpdate(form, settings);
        if (!loaded)
        {
            if (settings.HasBounds && IsOnScreen(settings))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = settings.Bounds;
            }
            return;
        }
        if (settings.State == FormWindowState.Maximized)
            form.WindowState = FormWindowState.Maximized;
    }

    /// <summary>Remembers the window's normal bounds and whether it is maximised.</summary>
    public static void Save(Form form)
    {
        if (form == null || !placements.TryGetValue(form, out WindowPlacementSettings settings))
            return;
        if (form.WindowState == FormWindowState.Minimized)
            return;
        settings.State = form.WindowState;
        settings.Bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        settings.Store();
    }

    private static bool IsOnScreen(WindowPlacementSettings settings)
    {
        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.WorkingArea.IntersectsWith(settings.Bounds))
                return true;
        }
        return false;
    }
}
