using Form = System.Windows.Forms.Form;
using PropertyGrid = System.Windows.Forms.PropertyGrid;
using DockStyle = System.Windows.Forms.DockStyle;
using FormStartPosition = System.Windows.Forms.FormStartPosition;

/// <summary>
/// The user's preferences window: each preference in a property grid; the program saves them when it closes.
/// </summary>
internal static class UserPreferences2
{
    internal static void Open(UserPreferences preferences)
    {
        using Form form = new Form
        {
            Text = AppSettings2.ProductInfo.Title,
            StartPosition = FormStartPosition.CenterParent,
            ClientSize = new System.Drawing.Size(480, 600),
            MinimizeBox = false,
            MaximizeBox = false,
            ShowInTaskbar = false,
        };
        form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = preferences });
        form.ShowDialog(MainForm.Instance);
    }
}
