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

	internal static void ShowTip(string title, string text, string detail, Bitmap image, Point location, bool? show = default(bool?), ColorScheme2? colorScheme = default(ColorScheme2?), bool primary = true)
	{
		if (AppSettings2.AppSettings.TipsDataTipsEnabled)
		{
			if (show ?? true)
			{
				string message = text + (StringExtensions.HasValue(detail) ? (Strings.Lookup("") + detail) : "");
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
				item.IsPrepared = !replaced;
				item.Layout = primary ? Grade.Primary : Grade.Secondary;
				if (colorScheme.HasValue)
				{
					item.CustomBorderColor = ColorScheme2.ToColor(colorScheme.Value);
					item.CustomBackColor = ColorScheme2.ToColor(colorScheme.Value);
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
			card.Image = image != null ? BitmapConverter2.ToAvaloniaBitmap(image) : null;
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

	protected override void OnPointerExited(PointerEventArgs e)
	{
	}

	public void InitializeContent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
