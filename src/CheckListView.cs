using System.Windows.Forms;

/// <summary>
/// The list of cycles with a check box per item (EntryListPanel): a details list view grouped by cycle kind.
/// </summary>
internal class CheckListView : ListView
{
}
