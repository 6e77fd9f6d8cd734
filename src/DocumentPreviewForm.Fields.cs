using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Button = System.Windows.Forms.Button;

internal partial class DocumentPreviewForm
{
    private System.ComponentModel.IContainer components;

    private PanelEx panelEx1;

    private PanelEx pb4;

    private ItemPanel itemPanel1;

    private ItemContainer itemContainer1;

    private ItemContainer itemContainer2;

    private ButtonItem buttonItemB1;

    private ButtonItem buttonItemC1;

    private ButtonItem buttonItemC2;

    private CheckBoxX mbCheckBoxX1;

    private Button metroButton1;

    private ButtonX metroButton2;

    private ButtonX pb3;

    private PictureBox pb;

    private LinkLabel StilLabel4;

    private WebBrowser wb;

    /// <summary>The tip groups the user asked not to see again (the check box) while the program runs.</summary>
    private static readonly HashSet<string> hiddenGroups = new HashSet<string>();

    private TutorTipGroup mcoTipGroup;

    private int mnCurrentStringIndex;

    private bool mbStatuskey2;

    private Stream openfiles;

    private Stream openini;

    private Stream openlog;

    private Stream opensstimelog;

    /// <summary>
    /// Shows the tutor tips of the group with the key beside the anchor: below it for <see cref="Gear.Down"/> and
    /// <see cref="Gear.Docked"/>, centred on it otherwise. Nothing shows for a group without tips or one the user closed for good.
    /// </summary>
    internal static void ShowAt(string key, Rectangle anchor, Gear placement)
    {
        if (key == null || hiddenGroups.Contains(key) || !TutorTipGroup.groups.TryGetValue(key, out TutorTipGroup group) || group.Items.Count == 0)
        {
            return;
        }

        var form = new DocumentPreviewForm(group) { StartPosition = FormStartPosition.Manual };
        form.Location = placement is Gear.Down or Gear.Docked
            ? new Point(anchor.Left, anchor.Bottom)
            : new Point(anchor.Left + (anchor.Width - form.Width) / 2, anchor.Top + (anchor.Height - form.Height) / 2);
        form.Show(MainForm.Instance);
    }

    private void savestate()
    {
        if (!mbCheckBoxX1.Checked)
        {
            hiddenGroups.Add(mcoTipGroup.Key);
        }
    }

    /// <summary>Opens the text of the current page in the program the system gives it.</summary>
    private void showinstructions()
    {
        string path = mcoTipGroup.Items[mnCurrentStringIndex].TextPath;
        if (File.Exists(path))
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
