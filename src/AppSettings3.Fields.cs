public partial class AppSettings3
{
	private FontContext primaryRange;
	private FontContext aehh;
	private bool showHints;
	private int aehj;
	private bool confirmExit;
	private bool aehm;
	private bool showWelcomeDialog;
	private TrayNotificationSettings aeho;
	private bool showTrayIcon;
	private OrdinalFactoryDictionary<CacheEntry<MessageResult>> aehq;
}
