/// <summary>
/// An abstract application base that passes the command-line arguments and Win32 startup settings
/// to AppBase.
/// </summary>
public abstract class TranslationBase : AppBase
{
	protected TranslationBase(string[] args, Win32Startup startup)
		: base(args, startup)
	{
	}
}
