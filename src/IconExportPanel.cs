/*
 * Chart panel whose reload can first write icon images to the output folder as PNG files, then
 * runs the base reload. A nonzero IconExportMode triggers ExportIcons. The SaveIconPreview setting
 * separately saves the first source's ZodiacSign icon under its own name. Both exports finish
 * before base.Reload is called.
 */
using System.Drawing;
using System.Drawing.Imaging;

internal class IconExportPanel : ChartPanel
{
	public override ItemKind ViewKind => ItemKind.IconExport;

	internal IconExportPanel(SeriesCollection series, Size? size = null)
		: base(series, size)
	{
		FlushPending();
		SetResizeCursor(resizeGrip, ResizeCursor.Horizontal);
		isLoading2 = false;
	}

	private void ExportIcons()
	{
		// The bound is inclusive, so six icons, named 0 through 5, are loaded from the source
		// folder at a size taken from the label font and saved.
		for (int i = 0; i <= 5; i++) {
			using Icon icon = new Icon(FsPath.ToRawString(FsPath.JoinStringPart(Session.Config.ValueFormat.Source.EntryValue, $"{i}.{Strings.Lookup("")}")), PointConverter.ToSize(Session.Config.LabelFont));
			FileEntry target = FileEntry.FromPathValue(FsPath.JoinStringPart(AppSettings2.Current.OutputFolder.EntryValue, string.Concat(i.ToString(), Strings.Lookup(""))));
			target.Prepare(FeatureFlags2.ReplaceExisting);
			icon.ToBitmap().Save(target.PathText, ImageFormat.Png);
		}
	}

	protected override void Reload()
	{
		if (Session.Config.IconExportMode != 0) {
			ExportIcons();
		}
		if (AppSettings2.AppSettings.SaveIconPreview) {
			IconItem item = Session.FirstSource.ZodiacSign;
			BitmapLoader.GetIconBitmap(item, FlagSet.ExportDefault, null).Save(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Current.OutputFolder.EntryValue, PathNames.AppendKey(item.Name, FileType.png))), ImageFormat.Png);
		}
		base.Reload();
	}
}
