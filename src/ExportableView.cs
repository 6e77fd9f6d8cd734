using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

abstract partial class ExportableView
{
    protected ExportableView(SeriesCollection collection, Grade2 capabilities = Grade2.Frames, Size? size = default, int? count = 1)
    {
        this.Session = collection;
        this.capabilities = capabilities;
        this.ClearBorder();
        if (size.HasValue)
        {
            this.Size = size.Value;
        }

        this.Click += this.FocusView;
        this.Session.Config.ViewOptionsChanged += this.FlushPending;
        this.Session.Config.LayoutChanged += this.HandleActionRequested;
        this.Session.Config.DataChanged += this.HandleAlternateActionRequested;
        this.Session.Config.ModeChanged += this.HandleDefaultActionRequested;
        this.RebuildCatalog();
    }

    /// <summary>Reloads the view after its session changed: a new time range rebuilds the catalog, new elements tell the listeners.</summary>
    internal void Reload(bool userhaschangedtime, bool setelements)
    {
        if (userhaschangedtime)
        {
            this.RebuildCatalog();
        }

        if (setelements)
        {
            this.RaiseSourceChanged();
        }

        this.FlushPending();
    }

    /// <summary>Whether the view saves itself to a file (the save command, <see cref="TryRunAction"/>).</summary>
    internal virtual bool CanSave => false;

    /// <summary>Saves the view to a file the user picks.</summary>
    internal virtual void SaveCurrent()
    {
    }

    /// <summary>Whether the view has the copy command (<see cref="RunOptionalAction"/>).</summary>
    internal virtual bool HasOptionalAction => false;

    /// <summary>Copies the view as a picture to the clipboard.</summary>
    internal virtual void RunOptional()
    {
        this.PrintControl(this);
    }

    /// <summary>Whether the view prints its <see cref="PrintableDocument"/>.</summary>
    internal virtual bool SupportsPrinting => false;

    /// <summary>Whether the view shows its <see cref="PrintableDocument"/> in the print preview.</summary>
    internal virtual bool SupportsPreview => false;

    protected string DefaultFileName => string.Join("_", this.StateText.Split(FileName.InvalidChars, StringSplitOptions.RemoveEmptyEntries)).Trim();

    /// <summary>Puts a picture of the control on the clipboard.</summary>
    protected void PrintControl(Control c)
    {
        using (Bitmap b = new Bitmap(Math.Max(1, c.Width), Math.Max(1, c.Height)))
        {
            c.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Clipboard.SetImage(b);
        }
    }

    /// <summary>Turns the printed page: horizontal is landscape, vertical portrait; <see cref="ResizeCursor.OriginalSize"/> keeps the document's own setting.</summary>
    protected void SetPageOrientation(PrintDocument document, ResizeCursor orientation)
    {
        if (document == null || orientation == ResizeCursor.OriginalSize)
        {
            return;
        }

        document.DefaultPageSettings.Landscape = orientation == ResizeCursor.Horizontal;
    }

    protected void ReportError(Exception ex)
    {
        AppSettings2.Logger.ReportError(string.Empty, string.Empty, ex, null, MessageFlags.None);
    }

    /// <summary>The branding line of printed and exported views (the user's own when the edition allows it), beside <see cref="BrandingUrl"/>.</summary>
    internal string aizw => Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.ProfileSetting, Priority.Low, default(AccessOptions), null)) ? AppSettings2.AppSettings.ReportBrandingText : BrandingText.Coalesce(AppSettings2.UserName, "", null, null);
}
