/*
 * Builds a view in code: a background image sits under a three-column grid whose two fixed-width
 * columns hold six icon-and-text cells and whose last column holds a chart. Each text, tooltip and
 * bound icon gets a compiled binding path made from PropertyInfoCache entries, so values are read
 * from the data context and follow change notifications. The constructor builds the layout and
 * registers the chart in a new name scope set on this control. It then finds the chart again
 * through that scope so that ContentHost and Refresh can reach it. Icons come from resources via
 * FindImage or from files and assets via LoadBitmap.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using Avalonia.Platform;
using Avalonia.Styling;

public class ItemListView : BaseHandler, IRefreshable, IInteractive
{
    /// <summary>
    /// Set only by Initialize; null if no name scope is found, for example when Initialize(false)
    /// runs on a control that has none.
    /// </summary>
    private ChartView chartView;

    public ItemListView()
    {
        Initialize(true);
    }

    public ChartView ContentHost
    {
        get { return chartView; }
    }

    public bool IsAvailable
    {
        get { return true; }
    }

    public bool IsInteractive
    {
        get { return true; }
    }

    /// <summary>
    /// Passes straight to the chart found by Initialize, so that lookup must have succeeded first.
    /// </summary>
    public void Refresh()
    {
        chartView.Refresh();
    }

    /// <summary>
    /// With loadLayout true, BuildLayout attaches a name scope to this control before the lookup,
    /// so FindNameScope can find it here.
    /// </summary>
    public void Initialize(bool loadLayout = true)
    {
        if (loadLayout)
        {
            BuildLayout();
        }
        INameScope nameScope = this.FindNameScope();
        // The key looked up here must match the name the chart is registered under in BuildLayout,
        // or chartView stays null.
        chartView = nameScope != null ? nameScope.Find<ChartView>(Strings.Lookup("")) : null;
    }

    private void BuildLayout()
    {
        var nameScope = new NameScope();

        Background = new ImmutableSolidColorBrush(0xFFA7C8ECu);

        // A style added to this control's Styles applies to descendant TextBlocks that carry the
        // given class: they are left-aligned and may draw outside their bounds.
        var labelStyle = new Style(selector => selector.OfType<TextBlock>().Class(Strings.Lookup("")));
        labelStyle.Setters.Add(new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left));
        labelStyle.Setters.Add(new Setter(Visual.ClipToBoundsProperty, false));
        Styles.Add(labelStyle);

        // Margin order is left, top, right, bottom, so the panel has no top margin.
        var root = new Panel
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Margin = new Thickness(1, 0, 1, 1)
        };
        Content = root;

        // Added first, so it is drawn beneath the grid. Stretch.Fill fills the whole panel and
        // ignores the bitmap's aspect ratio.
        root.Children.Add(new Image
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Stretch = Stretch.Fill,
            Source = LoadBitmap(Strings.Lookup(""))
        });

        // AddCell takes the row before the column, so columns 0 and 1 each hold three stacked
        // cells. The chart takes column 2 across all three rows. The star rows split the height
        // evenly, whether or not their cells are visible.
        var grid = new Grid
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            ColumnDefinitions = new ColumnDefinitions("230,230,*"),
            RowDefinitions = new RowDefinitions("*,*,*"),
            Margin = new Thickness(3)
        };
        root.Children.Add(grid);

        // Record name, code and key
        StackPanel recordCell = AddCell(grid, 0, 0);
        Image thumbnail = CreateIcon();
        // The path reads Thumbnail from the data context; RecordInfo followed by RecordNameInfo
        // below chains two steps, so the name of the record is read.
        thumbnail.Bind(Image.SourceProperty, CreateBinding(PropertyInfoCache.ThumbnailInfo()));
        recordCell.Children.Add(thumbnail);
        StackPanel recordText = AddColumn(recordCell);
        var recordName = new TextBlock { FontWeight = FontWeight.Bold };
        BindText(recordName, null, PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordNameInfo());
        SetTip(recordName, PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordCodeInfo());
        MarkAsLabel(recordName, BoxGlyph.Center);
        recordText.Children.Add(recordName);
        var recordKey = new TextBlock();
        // Two runs separated by a LineBreak put the key and the label on separate lines inside one
        // TextBlock.
        recordKey.Inlines.Add(CreateRun(PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordKeyInfo()));
        recordKey.Inlines.Add(new LineBreak());
        recordKey.Inlines.Add(CreateRun(PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordLabelInfo()));
        recordText.Children.Add(recordKey);

        // Preview, tag and notes
        StackPanel previewCell = AddCell(grid, 1, 0);
        // Hiding the cell leaves its star row in place, so row 1 of column 0 stays empty but keeps
        // its height.
        previewCell.IsVisible = SeriesHelper.ShowPreview;
        Image preview = CreateIcon();
        preview.Bind(Image.SourceProperty, CreateBinding(PropertyInfoCache.PreviewInfo()));
        SetTip(preview, PropertyInfoCache.SummaryInfo());
        previewCell.Children.Add(preview);
        StackPanel previewText = AddColumn(previewCell);
        // An icon 48 wide plus a 5 margin on each side takes 58, and 58 + 170 = 228, which fits
        // the 230 column.
        previewText.MaxWidth = 170;
        var tagText = new TextBlock { FontWeight = FontWeight.Bold };
        BindText(tagText, null, PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordTagInfo(), PropertyInfoCache.TagTextInfo());
        SetTip(tagText, PropertyInfoCache.SummaryInfo());
        MarkAsLabel(tagText, BoxGlyph.Center);
        previewText.Children.Add(tagText);
        var notes = new TextBlock();
        BindText(notes, null, PropertyInfoCache.NotesInfo());
        // With wrapping, longer notes are cut after the second line, and WordEllipsis ends them at
        // a word boundary with an ellipsis.
        notes.MaxLines = 2;
        notes.ClipToBounds = true;
        notes.TextTrimming = TextTrimming.WordEllipsis;
        notes.TextWrapping = TextWrapping.Wrap;
        SetTip(notes, PropertyInfoCache.SummaryInfo());
        previewText.Children.Add(notes);

        // Dimensions
        StackPanel metricsCell = AddCell(grid, 2, 0);
        // The rank cell below uses the same flag, so both metric cells are shown or hidden
        // together.
        metricsCell.IsVisible = SeriesHelper.ShowMetrics;
        Image metricsIcon = CreateIcon();
        metricsIcon.Source = FindImage(Strings.Lookup(""));
        metricsCell.Children.Add(metricsIcon);
        StackPanel metricsText = AddColumn(metricsCell);
        var width = new TextBlock();
        // A non-null format becomes the binding's StringFormat, so the bound width is inserted
        // into that format string.
        BindText(width, Strings.Lookup(""), PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordMetricsInfo(), PropertyInfoCache.WidthInfo());
        metricsText.Children.Add(width);
        var height = new TextBlock();
        BindText(height, Strings.Lookup(""), PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordMetricsInfo(), PropertyInfoCache.HeightInfo());
        metricsText.Children.Add(height);
        var depth = new TextBlock();
        BindText(depth, Strings.Lookup(""), PropertyInfoCache.RecordInfo(), PropertyInfoCache.RecordMetricsInfo(), PropertyInfoCache.DepthInfo());
        metricsText.Children.Add(depth);

        // Creation date, code and description
        StackPanel createdCell = AddCell(grid, 0, 1);
        Image createdIcon = CreateIcon();
        createdIcon.Source = LoadBitmap(Strings.Lookup(""));
        createdCell.Children.Add(createdIcon);
        StackPanel createdText = AddColumn(createdCell);
        createdText.MaxWidth = 170;
        var createdAt = new TextBlock { FontWeight = FontWeight.Bold };
        BindText(createdAt, SeriesHelper.DateFormat, PropertyInfoCache.CreatedAtInfo());
        SetTip(createdAt, PropertyInfoCache.OwnerInfo());
        MarkAsLabel(createdAt, BoxGlyph.Center);
        createdText.Children.Add(createdAt);
        var description = new TextBlock();
        SetTip(description, PropertyInfoCache.CategoryInfo());
        description.TextWrapping = TextWrapping.Wrap;
        description.MaxLines = 2;
        // The code and the description sit on separate lines. With MaxLines 2, a code run that
        // wraps leaves less room for the description.
        description.Inlines.Add(CreateRun(PropertyInfoCache.CodeInfo()));
        description.Inlines.Add(new LineBreak());
        description.Inlines.Add(CreateRun(PropertyInfoCache.DescriptionInfo()));
        createdText.Children.Add(description);

        // Status
        StackPanel statusCell = AddCell(grid, 1, 1);
        Image statusIcon = CreateIcon();
        statusIcon.Bind(Image.SourceProperty, CreateBinding(PropertyInfoCache.IconInfo()));
        SetTip(statusIcon, PropertyInfoCache.RegionInfo());
        statusCell.Children.Add(statusIcon);
        StackPanel statusText = AddColumn(statusCell);
        statusText.MaxWidth = 170;
        var remark = new TextBlock { FontWeight = FontWeight.Bold };
        BindText(remark, null, PropertyInfoCache.StatusInfo(), PropertyInfoCache.RemarkInfo());
        SetTip(remark, PropertyInfoCache.RegionInfo());
        MarkAsLabel(remark, BoxGlyph.Center);
        statusText.Children.Add(remark);
        var alias = new TextBlock();
        BindText(alias, null, PropertyInfoCache.StatusInfo(), PropertyInfoCache.AliasInfo());
        alias.MaxLines = 2;
        SetTip(alias, PropertyInfoCache.RegionInfo());
        alias.TextWrapping = TextWrapping.Wrap;
        alias.TextTrimming = TextTrimming.WordEllipsis;
        statusText.Children.Add(alias);

        // Rank and score
        StackPanel rankCell = AddCell(grid, 2, 1);
        rankCell.IsVisible = SeriesHelper.ShowMetrics;
        Image rankIcon = CreateIcon();
        rankIcon.Source = FindImage(Strings.Lookup(""));
        SetTip(rankIcon, PropertyInfoCache.NicknameInfo());
        MarkAsLabel(rankIcon, BoxGlyph.TopEdgeAlignedRight);
        rankCell.Children.Add(rankIcon);
        StackPanel rankText = AddColumn(rankCell);
        var rank = new TextBlock();
        BindText(rank, Strings.Lookup(""), PropertyInfoCache.RankInfo());
        SetTip(rank, PropertyInfoCache.NicknameInfo());
        rankText.Children.Add(rank);
        var score = new TextBlock();
        BindText(score, Strings.Lookup(""), PropertyInfoCache.ScoreInfo());
        SetTip(score, PropertyInfoCache.NicknameInfo());
        rankText.Children.Add(score);

        var chart = new ChartView();
        grid.Children.Add(chart);
        // Spans all three rows in the star column, so it gets whatever width the two 230 columns
        // leave, but never less than 400.
        Grid.SetRowSpan(chart, 3);
        Grid.SetColumn(chart, 2);
        chart.MinWidth = 400;
        chart.Name = Strings.Lookup("");
        // The chart is registered in the new scope, which is what Initialize later searches.
        nameScope.Register(Strings.Lookup(""), chart);
        // Alpha 0 makes the brush fully transparent, but unlike a null background it still lets
        // the chart take pointer input.
        chart.Background = new ImmutableSolidColorBrush(0x00FFFFFFu);

        NameScope.SetNameScope(this, nameScope);
        // Complete must follow every Register call; once completed, Avalonia's NameScope rejects
        // further registrations.
        nameScope.Complete();
    }

    /// <summary>
    /// Returns a horizontal panel placed at the given row and column; callers add an icon and then
    /// a vertical text column to it.
    /// </summary>
    private static StackPanel AddCell(Grid grid, int row, int column)
    {
        var cell = new StackPanel { Orientation = Orientation.Horizontal };
        Grid.SetRow(cell, row);
        Grid.SetColumn(cell, column);
        grid.Children.Add(cell);
        return cell;
    }

    private static StackPanel AddColumn(StackPanel cell)
    {
        var column = new StackPanel { Orientation = Orientation.Vertical };
        cell.Children.Add(column);
        return column;
    }

    /// <summary>
    /// Every icon is 48 by 48, cropped to fill, with a 5 margin on all sides.
    /// </summary>
    private static Image CreateIcon()
    {
        return new Image
        {
            Width = 48,
            Height = 48,
            Stretch = Stretch.UniformToFill,
            Margin = new Thickness(5)
        };
    }

    /// <summary>
    /// Chains each property info in order into one path, reading every step through an
    /// INotifyPropertyChanged accessor, so a change at any step updates the target. With no source
    /// set, the path starts at the control's data context.
    /// </summary>
    private static CompiledBindingExtension CreateBinding(params IPropertyInfo[] path)
    {
        var builder = new CompiledBindingPathBuilder(1);
        foreach (IPropertyInfo property in path)
        {
            builder = builder.Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor);
        }
        return new CompiledBindingExtension(builder.Build());
    }

    /// <summary>
    /// A null format leaves StringFormat unset, so the bound value's plain string form is shown.
    /// </summary>
    private static void BindText(TextBlock text, string format, params IPropertyInfo[] path)
    {
        CompiledBindingExtension binding = CreateBinding(path);
        if (format != null)
        {
            binding.StringFormat = format;
        }
        text.Bind(TextBlock.TextProperty, binding);
    }

    private static Run CreateRun(params IPropertyInfo[] path)
    {
        var run = new Run();
        run.Bind(Run.TextProperty, CreateBinding(path));
        return run;
    }

    private static void SetTip(Control control, params IPropertyInfo[] path)
    {
        control.Bind(ToolTip.TipProperty, CreateBinding(path));
    }

    /// <summary>
    /// Sets how the tip adorner is offset and placed for this control, and adds two style classes
    /// to it.
    /// </summary>
    private static void MarkAsLabel(Control control, BoxGlyph placement)
    {
        TipAdornerHost.SetHorizontalOffset(control, 20);
        TipAdornerHost.SetAdornerPlacement(control, placement);
        control.Classes.Add(Strings.Lookup(""));
        control.Classes.Add(Strings.Lookup(""));
    }

    /// <summary>
    /// Searches the control's own resource lookup first and falls back to application resources
    /// only when that returns null. The result is null if no resource is found or the resource is
    /// not an IImage.
    /// </summary>
    private IImage FindImage(object key)
    {
        object value = this.FindResource(key);
        if (value == null && Application.Current != null)
        {
            value = Application.Current.FindResource(key);
        }
        return value as IImage;
    }

    /// <summary>
    /// A path that parses as an absolute file URI is read from disk through LocalPath. Anything
    /// else, such as a relative path or an avares URI, is opened through AssetLoader, which
    /// resolves relative ones against the assembly base URI.
    /// </summary>
    private static IImage LoadBitmap(string path)
    {
        var uri = new Uri(path, UriKind.RelativeOrAbsolute);
        if (uri.IsAbsoluteUri && uri.IsFile)
        {
            return new Bitmap(uri.LocalPath);
        }
        return new Bitmap(AssetLoader.Open(uri, new Uri("avares://QuaraRa/")));
    }
}
