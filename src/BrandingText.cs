using System.Windows.Forms;

/// <summary>
/// The product's pages (help, purchase, report, contact...). They live on the web; this program opens nothing
/// outside the machine: a page shows the text it was given, or says that it is not opened from here.
/// </summary>
public static class BrandingText
{
    public static void Show(HttpStatus page, string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => ShowPage(page.ToString(), text, owner, title);

    public static void ShowStatus(HttpStatus page, string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => Show(page, path, text, owner, query, title, mask);

    public static void Open(HttpStatus page, string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => Show(page, path, text, owner, query, title, mask);

    public static void obt(HttpStatus page, string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => Show(page, path, text, owner, query, title, mask);

    /// <summary>The page where a problem is reported.</summary>
    public static void ShowReport(string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => ShowPage(nameof(ShowReport), text, owner, title);

    public static void obs(string path = "", string text = "", IWin32Window owner = null, string query = "", string title = null, AccessMask mask = AccessMask.All)
        => ShowReport(path, text, owner, query, title, mask);

    public static void ShowPanel(StatusCode6 panel, string path = null, string text = null, IWin32Window owner = null, string title = null, AccessMask mask = AccessMask.All)
        => ShowPage(panel.ToString(), text, owner, title);

    public static void ShowOptional(StatusCode6? panel, string path = null, string text = null, IWin32Window owner = null, string title = null, AccessMask mask = AccessMask.All)
        => ShowPage(panel?.ToString() ?? nameof(ShowOptional), text, owner, title);

    /// <summary>The page for an error, such as <see cref="ErrorCode2.ActivationRequired"/>.</summary>
    public static void ShowError(ErrorCode2 error, string text = null, IWin32Window owner = null, AccessMask mask = AccessMask.All)
        => ShowPage(error.ToString(), text, owner, null);

    /// <summary>Runs a dialog command by its name: the page it stands for.</summary>
    public static void Execute(string command, AccessMask mask = AccessMask.All, IWin32Window owner = null, string text = null)
        => ShowPage(command, text, owner, null);

    /// <summary>The value framed by prefix and suffix, or the fallback when the value is empty.</summary>
    public static string Coalesce(string value, string fallback = "", string prefix = null, string suffix = null)
        => string.IsNullOrEmpty(value) ? fallback : prefix + value + suffix;

    public static string obm(string value, string fallback = "", string prefix = null, string suffix = null)
        => Coalesce(value, fallback, prefix, suffix);

    static void ShowPage(string page, string text, IWin32Window owner, string title)
    {
        string message = string.IsNullOrEmpty(text) ? $"{page}: this page is on the web and is not opened from this program." : text;
        MessageBox.Show(owner, message, string.IsNullOrEmpty(title) ? ActiveEdition.ProductName : title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
