using System;
using Janus.Windows.GridEX;

partial class SchedulePanel
{
    private System.ComponentModel.IContainer components2;
    private System.Windows.Forms.ImageList imageList;
    private Janus.Windows.GridEX.GridEXPrintDocument printDocument;

    private void InitializeComponent()
    {
        components2 = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulePanel));
        grid2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(uiGridEX_FormattingRow);
        grid2.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler((sender, args) =>
        {
            try
            {
                if (args.Column.Key == "PV")
                {
                    if (!double.TryParse(args.Value?.ToString(), out var db))
                    {
                        args.Cancel = true;
                        return;
                    }

                    if (db < -100 || db > 100)
                    {
                        args.Cancel = true;
                        return;
                    }
                }

                var cn = LegacyDataImporter.Connection;
                var str = SqlFragments.OrderByList(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "[fichier.table]"),
                    [
                        ColumnValue.FromTuple((ColumnName.FromString("[fichier.date]"), MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(grid2.GetRow(grid2.Row).Cells[0].Value, default(DateTime))))),
                        ColumnValue.FromTuple((ColumnName.FromString("[fichier.element_id]"), LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[8].Value, 0))),
                        ColumnValue.FromTuple((ColumnName.FromString("[fichier.point_id]"), LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[7].Value, 0))),
                    ]);

                var tb = SqliteHelpers.FillTable(cn, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(str));
                switch (args.Column.Key)
                {
                    case "PV":
                        double d = args.Value is System.DBNull ? 0 : double.Parse(args.Value.ToString());
                        if (tb.Rows.Count > 0)
                            DataPoint.Update(LegacyDataImporter.ToIntOrDefault(tb.Rows[0]["ID"], 0), d, null, grid2.GetRow(grid2.Row).Cells[6].Value?.ToString());
                        else
                            DataPoint.Insert(MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(grid2.GetRow(grid2.Row).Cells[0].Value, default(DateTime))),
                                LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[8].Value, 0), LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[7].Value, 0),
                                d, grid2.GetRow(grid2.Row).Cells[5].Value is PageValue pv ? (int)pv.CurrentValue : 0,
                                grid2.GetRow(grid2.Row).Cells[6].Value?.ToString());
                        break;
                    case "CODE":
                        d = grid2.GetRow(grid2.Row).Cells[3].Value is System.DBNull
                            ? -101
                            : ValueConversions.ToInt(grid2.GetRow(grid2.Row).Cells[3].Value, 0);
                        if (tb.Rows.Count > 0)
                            DataPoint.Update(LegacyDataImporter.ToIntOrDefault(tb.Rows[0]["ID"], 0), d, null, args.Value?.ToString());
                        else
                            DataPoint.Insert(MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(grid2.GetRow(grid2.Row).Cells[0].Value, default(DateTime))),
                                LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[8].Value, 0), LegacyDataImporter.ToIntOrDefault(grid2.GetRow(grid2.Row).Cells[7].Value, 0),
                                d, grid2.GetRow(grid2.Row).Cells[5].Value is PageValue etat ? (int)etat.CurrentValue : 0,
                                args.Value?.ToString());
                        break;
                }

            }
            catch
            {
                args.Cancel = true;
            }
        });
        grid2.EditingCell += new Janus.Windows.GridEX.EditingCellEventHandler((sender, args) =>
        {
            var cell = (args?.Column.Index == 3 ? grid2.CurrentRow?.Cells[args.Column] : null);
            if (cell == null) return;
            (cell.FormatStyle ?? (cell.FormatStyle = new Janus.Windows.GridEX.GridEXFormatStyle())).BackColor = System.Drawing.Color.White;
            cell.Image = null;
            var d = 0;
            try
            {
                d = grid2.CurrentRow?.Cells[4]?.Value is double dd
                    ? (int)double.Round(dd)
                    : 0;
            }
            catch
            {
            }

            args.Value = d;
        });
        grid2.CurrentCellChanged += new System.EventHandler(uiGridEX_CurrentCellChanged);
        imageList = new System.Windows.Forms.ImageList(components2);
        printDocument = new Janus.Windows.GridEX.GridEXPrintDocument();
        ((System.ComponentModel.ISupportInitialize)(grid2)).BeginInit();
        SuspendLayout();

        grid2.Dock = System.Windows.Forms.DockStyle.Fill;
        grid2.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
        grid2.Location = new System.Drawing.Point(0, 0);
        grid2.Name = "uiGridEX";
        grid2.TabIndex = 1;

        imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("flagsImageList.ImageStream")));
        ImagePlaceholders.Fill(imageList, 2);
        imageList.TransparentColor = System.Drawing.Color.Transparent;
        imageList.Images.SetKeyName(0, "1-etat_FS_Reel.bmp");
        imageList.Images.SetKeyName(1, "2-etat_FS_Reel.bmp");

        printDocument.GridEX = grid2;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(grid2);
        Name = "ContentCapturesRecherche";
        ((System.ComponentModel.ISupportInitialize)(grid2)).EndInit();
        ResumeLayout(false);
    }
}
