/*
 * Saves a grid view's contents to a file the user picks in a save dialog. The chosen extension
 * picks the output: tab or CSV goes through WriteExport, JSON goes through SaveAsText, and any
 * other extension saves a picture of the grid. SaveAsText writes the tab-separated text that
 * BuildExportText builds in the other part of this class. One save dialog is shared by every
 * instance, and its filter, title and file name are reset each time it is fetched.
 */
using Janus.Windows.GridEX;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

#nullable disable   /// This library has very bad nullable handling

#region Data and Graph 
internal abstract partial class GridExportBase
{
    /// <summary>
    /// Walks up from the parent of r3, not from r3 itself, until it reaches a row whose Group is
    /// l3. It returns that row's caption, or null once it runs out of parents without finding one.
    /// </summary>
    protected static string GetGroupCaption(GridEXGroup l3, GridEXRow r3)
    {
        GridEXRow gr = r3;
        do
        {
            r3 = gr = gr.Parent;
        } while (gr != null && gr.Group != l3);
        if (r3?.Group == l3)
            return r3.GroupCaption;
        return null;
    }
    internal override bool CanSave => true;

    protected void SaveAsText(FileEntry q)
    {
        // BuildExportText returns null when the grid has no data source, and then nothing is
        // written.
        StringBuilder sb = BuildExportText(false);
        if (sb == null) return;
        q.WriteText(sb.ToString(), false, default(TextEncoding));
    }

    protected virtual bool SupportsImageExport => false;

    /// <summary>
    /// The dialog is static, so all grid views share one instance and its settings.
    /// </summary>
    static readonly SaveFileDialog saveFileDialog = CreateSaveDialog(Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""));

    protected SaveFileDialog SaveDialog
    {
        get
        {
            // The PNG entry is offered only when the subclass supports image export.
            saveFileDialog.Filter = SupportsImageExport
                ? $@"Data Files|{xAext.TabElement}|Comma-separated Values files|{xAext.CsvElem}|JSON Files|{xAext.JsonElement}|PNG Image|{xAext.PngElement}"
                : $@"Data Files|{xAext.TabElement}|Comma-separated Values files|{xAext.CsvElem}|JSON Files|{xAext.JsonElement}";
            saveFileDialog.Title = $@"Save {StateText}";
            saveFileDialog.FileName = DefaultFileName;
            return saveFileDialog;
        }
    }
}

#endregion
#region Export support
internal abstract partial class GridExportBase
{
    internal override void SaveCurrent()
    {
        FileEntry file = FileDialogHelper.ShowSaveDialog(SaveDialog, Strings.Lookup(""), Environment.SpecialFolder.MyDocuments, null, Strings.Lookup(""));
        if (file == null) return;
        string Ext = file.ExtensionWithoutDot.ToLowerInvariant();
        // Tab and CSV output is written only when SupportsImageExport is true and the access check
        // for the tier setting allows it. Otherwise the method returns without saving.
        if (Ext == xAext.TabElement || Ext == xAext.CsvElem)
        {
            if (!SupportsImageExport ||
                !Guard<bool>.IsAllowed(AccessChecker.Check(ProductCatalog.ProductDefinitions.TierSetting, Priority.Normal, default(AccessOptions), null)))
                return;
            WriteExport(file, ByteMask.All);
        }
        else if (Ext == xAext.JsonElement)
        {
            SaveAsText(file);
        }
        else
        {
            // Any extension other than tab, CSV or JSON captures the grid at its current on-screen
            // size. The bitmap is disposed once SaveImageAs returns.
            using (Bitmap BM = new Bitmap(grid2.Width, grid2.Height))
            {
                grid2.DrawToBitmap(BM, new Rectangle(0, 0, BM.Width, BM.Height));
                SaveImageAs(file, BM.Save);
            }
        }
    }
}
#endregion
