/// <summary>
/// The options window of the ribbon's settings bar: the user's preferences, opened and applied to the views.
/// </summary>
public static partial class AppSettings2
{
    /// <summary>The program's options.</summary>
    public static AppFolders OptionsDialog => folders;

    public sealed partial class AppFolders
    {
        /// <summary>Opens the user's preferences over the main window (the callers open the first page, replacing nothing).</summary>
        public void Open(StatusCode5 page, MergeMode mode) => UserPreferences2.Open(AppSettings2.AppSettings);

        /// <summary>Saves the user's preferences and shows every open view again with them.</summary>
        public void Apply(StatusCode5 page, MergeMode mode)
        {
            AppSettings2.AppSettings.Save();
            MainForm.Instance?.RefreshAllViews();
        }
    }
}
