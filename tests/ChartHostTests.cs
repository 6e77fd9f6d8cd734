using Xunit;

public class ChartHostTests
{
    // Hover tips over charts and grids show again only when the pointer leaves its 20-pixel cell.
    [Fact]
    public void HoverPositionsSnapToTheirCell()
    {
        Assert.Equal(new ChartHost2<int>(40, 100), ChartHost2<int>.Snap(new ChartHost2<int>(45, 119), 20));
        Assert.Equal(ChartHost2<int>.Snap(new ChartHost2<int>(41, 101), 20), ChartHost2<int>.Snap(new ChartHost2<int>(59, 119), 20));
        Assert.NotEqual(ChartHost2<int>.Snap(new ChartHost2<int>(59, 119), 20), ChartHost2<int>.Snap(new ChartHost2<int>(60, 119), 20));
    }

    // Left of or above the screen origin (a second monitor) the cells go on below zero instead of folding onto cell 0.
    [Fact]
    public void NegativePositionsSnapDownward()
    {
        Assert.Equal(new ChartHost2<int>(-20, -40), ChartHost2<int>.Snap(new ChartHost2<int>(-3, -21), 20));
        Assert.Equal(new ChartHost2<double>(-20d, 0d), ChartHost2<double>.Snap(new ChartHost2<double>(-0.5d, 19.9d), 20d));
    }

    // A tip's place over its control is kept as the control's two alignments: each of the nine places reads back as
    // itself, and a control stretched across its parent has none.
    [Fact]
    public void TipPlacementReadsBackFromTheAlignments()
    {
        var box = new Avalonia.Controls.Border();
        foreach (BoxGlyph place in new[] { BoxGlyph.UpperLeft, BoxGlyph.UpperCenter, BoxGlyph.UpperRight, BoxGlyph.MiddleLeft,
            BoxGlyph.MiddleCenter, BoxGlyph.MiddleRight, BoxGlyph.LowerLeft, BoxGlyph.LowerCenter, BoxGlyph.LowerRight })
        {
            box.ApplyAlignmentPreset(place);
            Assert.Equal(place, box.GetAlignmentPreset());
        }
        box.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch;
        Assert.Null(box.GetAlignmentPreset());
    }
}
