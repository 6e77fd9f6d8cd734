public partial class AppSettings3
{
	private FontContext aehg;
	private FontContext aehh;
	private bool aehi;
	private int aehj;
	private bool aehl;
	private bool aehm;
	private bool aehn;
	private TrayNotificationSettings aeho;
	private bool aehp;
	private OrdinalFactoryDictionary<CacheEntry<MessageResult>> aehq;
}
