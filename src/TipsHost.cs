/*
 * Shows tooltips in one of two ways. When data tips are enabled in the app settings, a formatted
 * ContentItem goes to GlobalSettings.ShowToolTip. Otherwise a CardItem is shown in a single
 * TipsHost window that is created on first use. ShowValueTip and its forwarding overloads turn a
 * PageValue into a title, detail and icon, then pass them through the same ShowTip path.
 */
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using System;
using System.Drawing;

public sealed class TipsHost : TipWindowBase
{
	private static TipsHost instance;

	internal static TipsHost Instance
	{
		get
		{
			// The window is created on first access and the same one is reused after that.
			return TipsHost.instance ?? (TipsHost.instance = new TipsHost());
		}
	}

	private static bool IsAvailable
	{
		get
		{
			return true;
		}
	}

	internal static void ShowTip(string title, string text, string detail, Bitmap image, Point location, bool? show = default(bool?), RgbColor? colorScheme = default(RgbColor?), bool primary = true)
	{
		if (AppSettings2.AppSettings.TipsDataTipsEnabled)
		{
			// A null show counts as true. The card path below ignores show entirely.
			if (show ?? true)
			{
				string message = text + (StringExtensions.HasValue(detail) ? (Strings.Lookup("") + detail) : "");
				// The length is saved so that the next step can tell whether ReplaceLast changed
				// anything. replaced is true only when the replacement changed the length.
				int length = message.Length;
				message = StringExtensions.ReplaceLast(message, Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
				bool replaced = length != message.Length;
				message = "• " + message.Replace(Strings.Lookup(""), replaced ? Strings.Lookup("") : Strings.Lookup(""));
				if (title.Contains(Strings.Lookup("")))
				{
					message = message.Replace(". ", replaced ? Strings.Lookup("") : Strings.Lookup(""));
				}
				ContentItem item = new ContentItem(title, message, image);
				item.WordWrap = true;
				// An item whose text was altered by ReplaceLast is marked as not prepared.
				item.IsPrepared = !replaced;
				item.Layout = primary ? Grade.Primary : Grade.Secondary;
				if (colorScheme.HasValue)
				{
					// The border and the background get the same color.
					item.CustomBorderColor = RgbColor.ToColor(colorScheme.Value);
					item.CustomBackColor = RgbColor.ToColor(colorScheme.Value);
				}
				GlobalSettings.ShowToolTip(item, new Placement(location), true);
			}
		}
		else
		{
			TipsHost host = TipsHost.Instance;
			CardItem card = new CardItem();
			card.Title = title;
			card.Subtitle = text;
			card.Tooltip = detail;
			// A null image stays null and is not converted.
			card.Image = image != null ? BitmapConverter2.ToAvaloniaBitmap(image) : null;
			// The location is turned into an integer point and then into a point that allows for
			// screen resolution.
			host.ShowContentAt<CardItem>(card, ResolutionHelpers.FromIntPoint(PointConverter.ToIntPoint(location)), null);
		}
	}

	internal static void RefreshTips(bool active = true)
	{
		GlobalSettings.SetToolTipsActive(active);
	}

	public TipsHost()
	{
		this.InitializeContent(true);
	}

	/// <summary>
	/// The empty body means the base class's pointer-exit handling does not run.
	/// </summary>
	protected override void OnPointerExited(PointerEventArgs e)
	{
	}

	public void InitializeContent(bool loadXaml = true)
	{
		// Passing false skips loading the XAML.
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}

	/// <summary>Shows the value a cycle has for a person at a moment: the cycle, its value or trend, the moment, and unless the
	/// slot is <see cref="Slot.TEXT"/> the format's icon for the value; <paramref name="withOwner"/> names the person.</summary>
	internal static void ShowValueTip(PageValue value, DateTime? time, DiaryEntry entry, ChartHost2<int> location, LocaleEntry format, Slot slot = Slot.FULL, FlagSet iconSize = FlagSet.TipIcon, bool withOwner = false, bool primary = false)
	{
		// A value without a page shows nothing.
		if (!value.HasPage)
			return;
		// The owner prefix is added only when withOwner is set and entry is not null.
		string title = withOwner && entry != null ? entry.Name + ": " + value.Page.Name : value.Page.Name;
		// The time is formatted with the graph date and time formats joined by a space. Without a
		// time, detail is null, so ShowTip adds no detail text.
		string detail = time.HasValue ? MarketFormatting.FormatDate(time.Value, string.Concat(AppSettings2.AppSettings.LocFormatDateGraph, " ", AppSettings2.AppSettings.LocFormatTimeGraph)) : null;
		// A null format falls back to LocaleEntry.Current.
		Bitmap image = slot == Slot.TEXT ? null : (format ?? LocaleEntry.Current).GetBitmapByValue(value.CurrentValue, iconSize, true);
		// show and colorScheme are passed as null, so the tip is always shown and uses no custom
		// colors.
		ShowTip(title, value.Trend, detail, image, new Point(location.X, location.Y), null, null, primary);
	}

	// ShowValueTip under the names its other callers use.
	internal static void ShowTip(PageValue value, DateTime? time, DiaryEntry entry, ChartHost2<int> location, LocaleEntry format, Slot slot = Slot.FULL, FlagSet iconSize = FlagSet.TipIcon, bool withOwner = false, bool primary = false) => ShowValueTip(value, time, entry, location, format, slot, iconSize, withOwner, primary);

	internal static void Show(PageValue value, DateTime? time, DiaryEntry entry, ChartHost2<int> location, LocaleEntry format, Slot slot = Slot.FULL, FlagSet iconSize = FlagSet.TipIcon, bool withOwner = false, bool primary = false) => ShowValueTip(value, time, entry, location, format, slot, iconSize, withOwner, primary);

	/// <summary>
	/// dau also forwards its arguments to ShowValueTip unchanged.
	/// </summary>
	internal static void dau(PageValue value, DateTime? time, DiaryEntry entry, ChartHost2<int> location, LocaleEntry format, Slot slot = Slot.FULL, FlagSet iconSize = FlagSet.TipIcon, bool withOwner = false, bool primary = false) => ShowValueTip(value, time, entry, location, format, slot, iconSize, withOwner, primary);
}
