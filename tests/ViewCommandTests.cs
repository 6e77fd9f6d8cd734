/*
 * Checks how an exportable view gates saving, printing and its limited state. Each test builds a
 * small view over an empty series collection and sets its kind and capabilities.
 */
using System;
using Xunit;

public class ViewCommandTests
{
    /// <summary>
    /// Counts each save in Saves and lets a test turn CanSave on and off through Savable, so the
    /// effect of an action can be counted.
    /// </summary>
    private sealed class TestView : ExportableView
    {
        private readonly ItemKind kind;
        internal bool Savable;
        internal int Saves;

        internal TestView(ItemKind kind, Grade2 capabilities)
            : base(new SeriesCollection(Array.Empty<DiaryEntry>(), Array.Empty<Cycle2>(), Array.Empty<Activity>(), new DateTimeRange(new DateTime(2026, 1, 1), TimeSpan.FromDays(30)), TimeSpan.FromDays(1), kind, new TrendViewSettings()), capabilities)
            => this.kind = kind;

        public override ItemKind ViewKind => this.kind;

        protected override void RefreshData()
        {
        }

        internal override bool CanSave => this.Savable;

        internal override void SaveCurrent() => this.Saves++;
    }

    [Fact]
    public void SaveAndPrintRunOnlyWhereTheViewOffersThem()
    {
        using var view = new TestView(ItemKind.GridPriceForm, Grade2.None);
        view.TryRunAction();
        Assert.Equal(0, view.Saves);
        Assert.False(view.TryGetPrintDocument(out var document));
        Assert.Null(document);

        // On the same view, turning Savable on raises the save count from 0 to 1, so the action
        // follows CanSave and not the kind or capabilities.
        view.Savable = true;
        view.TryRunAction();
        Assert.Equal(1, view.Saves);
    }

    [Fact]
    public void TablesReportsAndBlockViewsAreLimited()
    {
        using var chart = new TestView(ItemKind.Chart, Grade2.None);
        using var table = new TestView(ItemKind.Table, Grade2.None);
        using var blocks = new TestView(ItemKind.Chart, Grade2.Blocks);
        Assert.False(chart.IsLimited);
        Assert.True(table.IsLimited);
        Assert.True(blocks.IsLimited);
    }
}
