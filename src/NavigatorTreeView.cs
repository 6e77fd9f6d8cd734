/// <summary>
/// The tree of activity folders and their activities with check boxes (PageNavigator).
/// </summary>
internal class NavigatorTreeView : System.Windows.Forms.TreeView
{
}
