using System.Windows.Forms;

/// <summary>How an access check tells the user that a feature is restricted: the window it belongs to and the text it shows.</summary>
public struct AccessOptions
{
    public IWin32Window Owner { get; set; }

    public string Title { get; set; }

    public string Message { get; set; }
}
