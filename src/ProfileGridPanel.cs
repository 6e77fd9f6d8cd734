/*
 * Shows the entries of a chosen profile in a Janus grid and keeps the user's grouping across
 * reloads. SetUiComponents must run first: it stores the combo box, tooltip and print document and
 * fills the combo with profiles. RefreshData saves the current grouping, loads up to a capped
 * number of entry IDs for the selected profile, fills and binds a DataTable, then restores the
 * grouping from Session.Sheet.Pairs. While isLoading2 is set, row-change events are ignored.
 * Otherwise the current row's ID is pushed out through SetValue. Status icons are resized once
 * into static dictionaries shared by all instances.
 */
using QuaraRa.Bioquímicos.Gráficos;
using DevComponents.DotNetBar;
using Janus.Windows.GridEX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using Image = System.Drawing.Image;

  internal abstract partial class ProfileGridPanel : GridExportBase
  {

    static ProfileGridPanel()
    {
      iconsLoaded = false;
      smallIcons = new Dictionary<FlagSet, Image>();
      largeIcons = new Dictionary<FlagSet, Image>();
    }

    /// <summary>
    /// For each size in IconSizes, stores a resized small and large image keyed by that size. Any
    /// failure, including a duplicate size key, ends the loop silently. iconsLoaded is set
    /// regardless, so loading is attempted only once and may leave the dictionaries partly filled.
    /// </summary>
    private static void LoadStatusIcons()
    {
      if (iconsLoaded)
        return;
      try
      {
        ReadOnlySpan<FlagSet> readOnlySpan = BitmapLoader.IconSizes;
        for (int index = 0; index < readOnlySpan.Length; ++index)
        {
          FlagSet status = readOnlySpan[index];
          smallIcons.Add(status, ImageOperations.ResizeToSize(ImageResources2.Image42, PointConverter.UnpackSize(status), GraphicsSettings.FromInterpolationMode(InterpolationMode.HighQualityBicubic), default(ImageOptions), default(Mode2)));
          largeIcons.Add(status, ImageOperations.ResizeToSize(ImageResources2.Image31, PointConverter.UnpackSize(status), GraphicsSettings.FromInterpolationMode(InterpolationMode.HighQualityBicubic), default(ImageOptions), default(Mode2)));
        }
      }
      catch
      {
      }
      iconsLoaded = true;
    }

    protected ProfileGridPanel(SeriesCollection session, Janus.Windows.GridEX.GridEX grid, Size? size = null)
      : base(session, grid, Grade2.None, true, size)
    {
      suspendRefresh = true;
      // -1 means no row has been chosen yet.
      selectedProfileId = -1;
      LoadStatusIcons();
      grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
      grid.GroupByBoxVisible = true;
      grid.RecordNavigator = false;
      grid.ColumnAutoSizeMode = default(Janus.Windows.GridEX.ColumnAutoSizeMode);
    }

    protected void SetUiComponents(ComboBoxItem comboItem, SuperTooltip superTooltip, Bar bar, GridEXPrintDocument document)
    {
      this.profileCombo = comboItem;
      this.tooltip = superTooltip;
      this.ribbonBar = bar;
      this.printDocument = document;
      comboItem.DropDownStyle = ComboBoxStyle.DropDownList;
      this.LoadProfiles();
    }

    /// <summary>
    /// An empty or unselected combo makes the index lookup throw, and the catch turns that into an
    /// empty name.
    /// </summary>
    public virtual string SelectedProfileName
    {
      get
      {
        try
        {
          return ((BaseItem) this.profileCombo.Items[this.profileCombo.SelectedIndex]).Text;
        }
        catch
        {
          return "";
        }
      }
    }

    protected virtual void SetStatusMessage(bool success, string message = null)
    {
    }

    /// <summary>
    /// The previous isLoading2 value is restored rather than cleared, so a nested call keeps its
    /// caller's flag. Grouping is saved before DataSource is nulled, because SaveGroupSettings does
    /// nothing on an unbound grid. When no IDs are found, the grid stays unbound and a failure
    /// status is shown.
    /// </summary>
    protected override void RefreshData()
    {
      bool flag = this.isLoading2;
      this.isLoading2 = true;
      this.SaveGroupSettings();
      this.grid2.DataSource = (object) null;
      this.selectedEntryIds = (int[]) null;
      this.LoadProfileRows();
      if (this.selectedEntryIds == null || this.selectedEntryIds.Length == 0)
      {
        this.SetStatusMessage(false, Strings.Lookup("") + this.SelectedProfileName + Strings.Lookup(""));
        this.isLoading2 = flag;
      }
      else
      {
        this.SetStatusMessage(true);
        this.dataTable = this.CreateTable();
        this.dataTable.Rows.Clear();
        this.selectedProfileId = -1;
        this.FillRows();
        this.grid2.DataSource = (object) this.dataTable;
        // Columns must exist from RetrieveStructure before ConfigureColumns and ApplyGrouping look
        // them up by name.
        this.grid2.RetrieveStructure();
        this.grid2.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
        this.ConfigureColumns();
        this.ApplyGrouping();
        this.ApplyGridDefaults();
        this.isLoading2 = flag;
        this.ShowProfileLimitTooltip();
      }
    }

    /// <summary>
    /// Tag holds the profile Id as a boxed int, so any other tag type throws on unboxing.
    /// </summary>
    private bool IsSelectedProfileItem(ComboBoxItem c)
    {
      return (int) c.Tag == this.Session.Sheet.Depth;
    }

    protected override void OnRunAction(string c)
    {
      if (!this.CheckFilterText(c))
        return;
      base.OnRunAction(c);
      this.FlushPending();
    }

    protected void LoadProfiles()
    {
      this.profileCombo.Items.Clear();
      // Each item's Text is the profile name and its Tag the Id that LoadProfileRows later reads
      // back.
      this.profileCombo.Items.AddRange((object[]) TreeItem.GetAll(AppSettings2.AppSettings.aidz).Select<TreeItem, ComboBoxItem>(item => new ComboBoxItem()
      {
        Text = item.Name,
        Tag = (object) item.Id
      }).ToArray<ComboBoxItem>());
      this.profileCombo.SelectedIndex = EnumerableExtensions.FindIndexFrom<ComboBoxItem>(((IEnumerable) this.profileCombo.Items).Cast<ComboBoxItem>(), new Predicate<ComboBoxItem>(this.IsSelectedProfileItem), 0, this.profileCombo.Items.Count - 1);
    }

    protected void LoadProfileRows()
    {
      int akak = AccessChecker.ofm<int>(ProductCatalog.ProductDefinitions.BaseSetting, null).akak;
      // The cap is the smallest of 999, akak and the configured maximum. Example: akak 50 and a
      // setting of 200 give ajau 50.
      int ajau = ComparisonHelpers.Min<int>(999, ComparisonHelpers.Min<int>(akak, AppSettings2.AppSettings.MaxMultiProfileViewsProfiles));
      DataTable dataTable = (DataTable) null;
      try
      {
        int num = (int) ((BaseItem) this.profileCombo.Items[this.profileCombo.SelectedIndex]).Tag;
        dataTable = SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.AndClause<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("ID"), Strings.Lookup("")), "[" + Strings.Lookup("") + "]=" + num.ToString() + (AppSettings2.AppSettings.aidz ? "" : Strings.Lookup("")))));
      }
      catch
      {
      }
      // A failed query is swallowed and leaves dataTable null, so selectedEntryIds stays as the
      // caller left it.
      if (dataTable == null || ((InternalDataCollectionBase) dataTable.Rows).Count < 1)
        return;
      // Example with 120 rows and akak 50: a setting of 200 gives ajau equal to akak, so the
      // access call is scheduled after a 500 ms delay. A setting of 30 gives ajau 30, which
      // differs from akak, so jdi is set instead. Either way only ajau IDs are kept.
      if (((InternalDataCollectionBase) dataTable.Rows).Count > ajau && ViewHost.amnx)
      {
        if (ajau != akak)
          this.jdi = true;
        else
          Task.Run((Func<Task>) (() => Task.Delay(500).ContinueWith((Action<Task>) (c =>
            ((IDeferredRunner) ThemeDefaults.DefaultTheme).Invoke((Action) (() => AccessChecker.ofh(ProductCatalog.ProductDefinitions.BaseSetting, Priority.aize, default(AccessOptions))), default(DigitSymbol?), default(CancellationToken))))));
      }
      int length = Math.Min(((InternalDataCollectionBase) dataTable.Rows).Count, ajau);
      this.selectedEntryIds = new int[length];
      int index = 0;
      while (index < length)
      {
        // IDs are read from the first column in row order, and values that cannot be converted
        // become 0.
        this.selectedEntryIds[index] = LegacyDataImporter.ToIntOrDefault(dataTable.Rows[index][0], 0);
        checked { ++index; }
      }
    }

    /// <summary>
    /// jdi is cleared first, so the tooltip appears once per flag. The extra text is appended only
    /// when the setting caps below 999. After it is shown, the tooltip info is removed so hovering
    /// the combo box does not show it again.
    /// </summary>
    private void ShowProfileLimitTooltip()
    {
      if (!this.jdi)
        return;
      this.jdi = false;
      int num = ComparisonHelpers.Min<int>(999, AppSettings2.AppSettings.MaxMultiProfileViewsProfiles);
      string str = num < 999 ? Strings.Lookup("") + 999.ToString() + Strings.Lookup("") : "";
      this.tooltip.SetSuperTooltip((IComponent) this.profileCombo, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup("") + num.ToString() + Strings.Lookup("") + str, (Image) AlertStyle.aker, (Image) null, (eTooltipColor) 17));
      Point point = PointConverter.ToGdiPoint(PointConverter.ToBounds(MainForm.Instance.Bounds).ajko);
      this.tooltip.TooltipDuration = 10;
      this.tooltip.ShowTooltip((object) this.profileCombo, point);
      this.tooltip.SetSuperTooltip((IComponent) this.profileCombo, (SuperTooltipInfo) null);
    }

    internal int SelectedProfileId => this.selectedProfileId;

    /// <summary>
    /// Events during a reload are ignored, and so are non-record rows such as group headers. An ID
    /// below 1 clears the value with null. Any lookup or conversion error is swallowed.
    /// </summary>
    protected void OnRowChanged(object c, EventArgs e)
    {
      if (this.isLoading2)
        return;
      try
      {
        GridEXRow currentRow = this.grid2.CurrentRow;
        if (currentRow == null || currentRow.RowType != RowType.Record)
          return;
        this.selectedProfileId = ValueConversions.ToInt(currentRow.Cells[Strings.Lookup("")].Value, 0);
        this.SetValue(this.selectedProfileId < 1 ? (ScopeStamp) null : new ScopeStamp(DiaryEntry.Instances[this.selectedProfileId], this.Session.Anchor));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Replaces the saved pairs with the grid's current groups, in order, storing each column's
    /// DataMember and its sort order as an int. With no groups, count becomes -1 and the loop is
    /// skipped.
    /// </summary>
    protected void SaveGroupSettings()
    {
      if (this.grid2.DataSource == null)
        return;
      this.Session.Sheet.Pairs.Clear();
      GridEXTable rootTable = this.grid2.RootTable;
      int index = 0;
      int count = rootTable.Groups.Count;
      checked { --count; }
      while (index <= count)
      {
        this.Session.Sheet.Pairs.Add(new KeyValuePair<string, int>(rootTable.Groups[index].Column.DataMember, (int) rootTable.Groups[index].SortOrder));
        checked { ++index; }
      }
    }

    /// <summary>
    /// When nothing is saved and there are several sources, a default group with sort value 1 is
    /// added. Saved sort values are clamped to 1..2, so 0 becomes 1 and 5 becomes 2. A key with no
    /// matching column throws and that group is skipped.
    /// </summary>
    protected void ApplyGrouping()
    {
      this.grid2.RootTable.GroupMode = GroupMode.Collapsed;
      this.grid2.RootTable.Groups.Clear();
      if (this.Session.Sheet.Pairs.Count == 0 && this.Session.HasMultipleSources)
        this.Session.Sheet.Pairs.Add(new KeyValuePair<string, int>(Strings.Lookup(""), 1));
      foreach (KeyValuePair<string, int> keyValuePair in this.Session.Sheet.Pairs)
      {
        try
        {
          GridEXGroup group = new GridEXGroup((GridEXColumn) this.grid2.RootTable.Columns[keyValuePair.Key], (Janus.Windows.GridEX.SortOrder) MathUtil.ClampInt(keyValuePair.Value, 1, 2));
          string key = keyValuePair.Key;
          // Groups on these keys get a single-space prefix.
          bool prefixed = key == Strings.Lookup("") || key == Strings.Lookup("") || key == Strings.Lookup("") || key == Strings.Lookup("");
          if (prefixed)
            group.GroupPrefix = " ";
          this.grid2.RootTable.Groups.Add(group);
        }
        catch
        {
        }
      }
    }

    internal override void SaveCurrent()
    {
      base.SaveCurrent();
    }

    internal override void RunOptional()
    {
      base.RunOptional();
    }

    internal override bool SupportsPreview => true;

    internal override bool HasOptionalAction => true;

    internal override bool SupportsPrinting => true;

    public override PrintDocument PrintableDocument
    {
      get
      {
        // Page orientation is reapplied each time the document is requested.
        this.SetPageOrientation(this.printDocument, default(ResizeCursor));
        return (PrintDocument) this.printDocument;
      }
    }
  }
