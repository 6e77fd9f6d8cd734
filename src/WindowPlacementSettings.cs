using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Where a window was and in which state, kept under its key in the user's settings (as "x,y,width,height,state").
/// </summary>
public sealed class WindowPlacementSettings
{
    public WindowPlacementSettings(string key)
    {
        Key = key;
        Load();
    }

    public string Key { get; }

    /// <summary>The window's normal (restored) bounds; empty when none is known.</summary>
    public Rectangle Bounds { get; set; }

    public FormWindowState State { get; set; } = FormWindowState.Normal;

    public bool HasBounds => Bounds.Width > 0 && Bounds.Height > 0;

    private void Load()
    {
        if (PersistentSettings.Current is not { } settings || !settings.Strings.TryGetValue(Key, out string text) || string.IsNullOrEmpty(text))
            return;
        string[] parts = text.Split(',');
        if (parts.Length != 5)
            return;
        int[] values = new int[5];
        for (int i = 0; i < 5; i++)
        {
            if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
                return;
        }
        Bounds = new Rectangle(values[0], values[1], values[2], values[3]);
        State = values[4] == (int)FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
    }

    /// <summary>Writes the placement into the user's settings (saved with them).</summary>
    public void Store()
    {
        if (PersistentSettings.Current is not { } settings)
            return;
        ((System.Collections.Generic.IDictionary<string, string>)settings.Strings)[Key] = string.Join(",", Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, (int)State);
    }
}
