public partial class MainForm
{
    private static MainForm _instance;

    /// <summary>The main window: placed where it was last; closing it saves the settings and removes the tray icon.</summary>
    public MainForm() : base(new WindowPlacementSettings(nameof(MainForm)))
    {
        FormClosing += OnFormClosing2;
    }
}
