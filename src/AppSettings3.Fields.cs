public partial class AppSettings3
{
	private FontContext primaryRange;
	private FontContext secondaryRange;
	private bool showHints;
	private int maxRecentItems;
	private bool confirmExit;
	private bool checkForUpdates;
	private bool showWelcomeDialog;
	private TrayNotificationSettings keyBindings;
	private bool showTrayIcon;
	private OrdinalFactoryDictionary<CacheEntry<MessageResult>> entries;
}
