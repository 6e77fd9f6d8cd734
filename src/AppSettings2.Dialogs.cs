public static partial class AppSettings2
{
    public sealed partial class AppFolders
    {
        /// <summary>Remembers where the user left the program's dialogs.</summary>
        public DialogTracker DialogTracker { get; } = new DialogTracker();
    }
}
