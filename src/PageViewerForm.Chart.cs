using System;
using System.Linq;

/// <summary>The parts of PageViewerForm its other files use but don't declare: the constructor, the entry the chart
/// is drawn for (chartEntry), the chart's host (chartHost) and the third menu button's handler (OnMenuButtonThreeClick).</summary>
internal partial class PageViewerForm
{
    private DiaryEntry chartEntry;

    private TypedEmbeddedAvaloniaHost<ChartView> chartHost;

    public PageViewerForm()
    {
        this.InitializeComponent();
        this.chartEntry = MainForm.Instance?.IconPicker?.SelectedItems?.FirstOrDefault();
        // in the box the two hidden dividers outline
        this.chartHost = new TypedEmbeddedAvaloniaHost<ChartView> { Bounds = new System.Drawing.Rectangle(526, 112, 182, 127) };
        this.Controls.Add(this.chartHost);
    }

    /// <summary>The third menu button: like the sixth and eighth (a new day list, a new entry), it opens a new activity.</summary>
    private void OnMenuButtonThreeClick(object sender, EventArgs e)
    {
        this.CloseAndShowMain();
        DateTimeHelper.ShowSelectionDialog(-1);
    }
}
