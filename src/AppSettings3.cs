/*
 * Holds application settings saved as JSON, where each stored key comes from its JsonPropertyName
 * attribute and not from the property name. PrimaryRange and SecondaryRange hold FontContext
 * values as the stored state. The ignored Start and Label properties read one part of those values
 * and, on set, build a new FontContext that keeps the other parts. A lazily created string-keyed
 * dictionary backs the entry methods, and the constructor sets the defaults.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using QuaraRa.Shared;

public partial class AppSettings3 : ConfigBase
{
	[JsonPropertyName("WindowPosition")]
	public FontContext PrimaryRange
	{
		get
		{
			return primaryRange;
		}
		set
		{
			// Unlike SecondaryRange, assignment goes through TrySetWithNotify with
			// PropertyFlags.yeg rather than a plain field write.
			this.TrySetWithNotify(ref primaryRange, value, PropertyFlags.yeg, null, null, default(NotifyFlags), global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
		}
	}

	[JsonIgnore]
	public int PrimaryStart
	{
		get
		{
			FontContext context = PrimaryRange;
			Measurement measurement = context.allh;
			return measurement.RoundToPixels(default(Optional2<int?>), default(ResizeCursor), default(Optional2<int?>));
		}
		set
		{
			PrimaryRange.Deconstruct(out var font, out _, out var style);
			// SetProperty works on this local copy, so no field changes here; its result only
			// decides whether PrimaryRange is rebuilt with the new measurement and the old font
			// and style.
			int current = PrimaryStart;
			if (this.SetProperty(ref current, value, null, default(NotifyFlags), global::Strings.Lookup("")))
			{
				PrimaryRange = new FontContext(font, Measurement.FromInt(value), style);
			}
		}
	}

	[JsonIgnore]
	public string PrimaryLabel
	{
		get
		{
			return PrimaryRange.allg.allp;
		}
		set
		{
			PrimaryRange.Deconstruct(out var font, out var measurement, out var style);
			string current = font.allp;
			// Same pattern as PrimaryStart, but the measurement and style are kept and only the
			// font is replaced by one created from the new label.
			if (this.SetProperty(ref current, value, null, default(NotifyFlags), global::Strings.Lookup(""), 0))
			{
				PrimaryRange = new FontContext(FontDescriptor.Create(value), measurement, style);
			}
		}
	}

	[JsonPropertyName("WindowSize")]
	public FontContext SecondaryRange
	{
		get
		{
			return secondaryRange;
		}
		set
		{
			this.TrySet(ref secondaryRange, value, null, null, default(NotifyFlags), global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
		}
	}

	[JsonIgnore]
	public int SecondaryStart
	{
		get
		{
			FontContext context = SecondaryRange;
			Measurement measurement = context.allh;
			return measurement.RoundToPixels(default(Optional2<int?>), default(ResizeCursor), default(Optional2<int?>));
		}
		set
		{
			SecondaryRange.Deconstruct(out var font, out _, out var style);
			// There is no change check, so every assignment replaces SecondaryRange, even when the
			// value is the current one.
			SecondaryRange = new FontContext(font, Measurement.FromInt(value), style);
		}
	}

	[JsonPropertyName("PromptForAncestry")]
	public bool ShowHints
	{
		get
		{
			return showHints;
		}
		set
		{
			showHints = value;
		}
	}

	[JsonPropertyName("PromptForAncestryGap")]
	public int MaxRecentItems
	{
		get
		{
			return maxRecentItems;
		}
		set
		{
			maxRecentItems = value;
		}
	}

	[JsonPropertyName("ConfirmExitDB")]
	public bool ConfirmExit
	{
		get
		{
			return confirmExit;
		}
		set
		{
			confirmExit = value;
		}
	}

	/// <summary>
	/// This alias is ignored by JSON and shares ConfirmExit's field, so the value is stored once
	/// under the ConfirmExitDB key.
	/// </summary>
	[JsonIgnore]
	public bool ConfirmExitDB
	{
		get
		{
			return ConfirmExit;
		}
		set
		{
			ConfirmExit = value;
		}
	}

	[JsonPropertyName("ConfirmExitWithArgs")]
	public bool CheckForUpdates
	{
		get
		{
			return checkForUpdates;
		}
		set
		{
			checkForUpdates = value;
		}
	}

	[JsonPropertyName("ShowWelcomeDialogDB")]
	public bool ShowWelcomeDialog
	{
		get
		{
			return showWelcomeDialog;
		}
		set
		{
			showWelcomeDialog = value;
		}
	}

	[JsonIgnore]
	public bool ShowWelcomeDialogDB
	{
		get
		{
			return ShowWelcomeDialog;
		}
		set
		{
			ShowWelcomeDialog = value;
		}
	}

	[JsonPropertyName("LastOpenedFiles")]
	public TrayNotificationSettings KeyBindings
	{
		get
		{
			return keyBindings;
		}
		set
		{
			keyBindings = value;
		}
	}

	[JsonPropertyName("ShowTrayIconDB")]
	public bool ShowTrayIcon
	{
		get
		{
			return showTrayIcon;
		}
		set
		{
			showTrayIcon = value;
		}
	}

	[JsonIgnore]
	public bool ShowTrayIconDB
	{
		get
		{
			return ShowTrayIcon;
		}
		set
		{
			ShowTrayIcon = value;
		}
	}

	[JsonPropertyName("TTHistory")]
	public OrdinalFactoryDictionary<CacheEntry<MessageResult>> Entries
	{
		get
		{
			// The dictionary is created on first read, so a null set through the setter becomes a
			// new empty dictionary on the next access.
			return entries ?? (entries = new OrdinalFactoryDictionary<CacheEntry<MessageResult>>());
		}
		set
		{
			entries = value;
		}
	}

	public bool TryGetEntry(string stringTT, out MessageResult? num)
	{
		num = null;
		if (Entries.TryGetValue(stringTT, out var value))
		{
			num = value.ajuo;
			return value.ajut;
		}
		// A missing key gives true with num null; only a stored entry can make this return false,
		// through its own flag.
		return true;
	}

	public void SetEntry(string stringTT, MessageResult num, bool hide)
	{
		Entries[stringTT].Remember(num, hide);
	}

	public bool RemoveEntry(string newstring)
	{
		return Entries.Remove(newstring);
	}

	public AppSettings3()
	{
		// Both ranges start at FontContext.DefaultSize with style 0, while ShowHints and
		// ShowTrayIcon keep their default of false.
		primaryRange = new FontContext(FontDescriptor.PrimaryText, FontContext.DefaultSize, 0);
		secondaryRange = new FontContext(FontDescriptor.SecondaryText, FontContext.DefaultSize, 0);
		maxRecentItems = 10;
		confirmExit = true;
		checkForUpdates = true;
		showWelcomeDialog = true;
		keyBindings = new TrayNotificationSettings();
	}
}
