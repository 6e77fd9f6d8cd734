using System;
using System.Linq;

/// <summary>The parts of PageViewerForm its other files use but don't declare: the constructor, the entry the chart
/// is drawn for (hsn), the chart's host (hsh) and the third menu button's handler (huu).</summary>
internal partial class PageViewerForm
{
    private DiaryEntry hsn;

    private TypedEmbeddedAvaloniaHost<ChartView> hsh;

    public PageViewerForm()
    {
        this.InitializeComponent();
        this.hsn = MainForm.Instance?.IconPicker?.SelectedItems?.FirstOrDefault();
        // in the box the two hidden dividers outline
        this.hsh = new TypedEmbeddedAvaloniaHost<ChartView> { Bounds = new System.Drawing.Rectangle(526, 112, 182, 127) };
        this.Controls.Add(this.hsh);
    }

    /// <summary>The third menu button: like the sixth and eighth (a new day list, a new entry), it opens a new activity.</summary>
    private void huu(object sender, EventArgs e)
    {
        this.CloseAndShowMain();
        DateTimeHelper.ShowSelectionDialog(-1);
    }
}
