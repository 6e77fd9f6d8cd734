/*
 * Keeps a static list of icon sets found two folder levels below a resources subfolder, each set
 * being six numbered icon files chosen by a bucket index. Values from -100 to 100, or levels
 * around 0 to 100, are mapped to one of six buckets, and the bucket picks the file. Bitmaps load
 * lazily at four sizes and are cached per instance, in static path-keyed dictionaries shared by
 * all entries, and as SkiaSharp copies. Composite helpers tile and tint those bitmaps for groups
 * of items. ReloadItems must fill the list before FromIndex or Current run, because both index it
 * and an empty list throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.Json.Serialization;
using SkiaSharp;

public class LocaleEntry : INamedAlias, INamedKey, IDefaultable2, ILocaleEntry, IValueHolder<string>, IDisplayable2<string>
{
	/// <summary>
	/// Filled only by ReloadItems, in the order Subdirectories yields. FromIndex and the index
	/// setting read by Current both depend on that order.
	/// </summary>
	internal static readonly List<LocaleEntry> Entries;

	/// <summary>
	/// Six integer ranges indexed by bucket number. Slots 1 to 5 cover -100..100 without gaps, and
	/// ValueToBucket's loop never tests slot 0 (0..0).
	/// </summary>
	private static readonly Maybe<int>[] Buckets;

	/// <summary>
	/// Static caches shared by all entries and keyed by the raw icon path. The detached ones hold
	/// Bitmap instances separate from those in the icon caches and the per-instance arrays, and
	/// GetCachedSkBitmap copies from them.
	/// </summary>
	private static readonly StringKeyDictionary<Bitmap> s_iconCache16;
	private static readonly StringKeyDictionary<Bitmap> s_iconCache24;
	private static readonly StringKeyDictionary<Bitmap> s_iconCache32;
	private static readonly StringKeyDictionary<Bitmap> s_iconCache48;
	private static readonly StringKeyDictionary<Bitmap> s_detachedCache16;
	private static readonly StringKeyDictionary<Bitmap> s_detachedCache24;
	private static readonly StringKeyDictionary<Bitmap> s_detachedCache32;
	private static readonly StringKeyDictionary<Bitmap> s_detachedCache48;

	/// <summary>
	/// Per-instance slots, six per array, one for each bucket index. The suffix names the size
	/// family that the FlagSet switches below select.
	/// </summary>
	private readonly Bitmap[] _bitmaps16;
	private readonly Bitmap[] _bitmaps24;
	private readonly Bitmap[] _bitmaps32;
	private readonly Bitmap[] _bitmaps48;
	private readonly SKBitmap[] _skBitmaps16;
	private readonly SKBitmap[] _skBitmaps24;
	private readonly SKBitmap[] _skBitmaps32;
	private readonly SKBitmap[] _skBitmaps48;
	/// <summary>
	/// Tiled strips for two, three and more items, built by GetCompositeBitmap and cached by
	/// bucket.
	/// </summary>
	private readonly Bitmap[] _pairBitmaps16;
	private readonly Bitmap[] _pairBitmaps24;
	private readonly Bitmap[] _pairBitmaps32;
	private readonly Bitmap[] _pairBitmaps48;
	private readonly Bitmap[] _tripleBitmaps16;
	private readonly Bitmap[] _tripleBitmaps24;
	private readonly Bitmap[] _tripleBitmaps32;
	private readonly Bitmap[] _tripleBitmaps48;
	private readonly Bitmap[] _groupBitmaps16;
	private readonly Bitmap[] _groupBitmaps24;
	private readonly Bitmap[] _groupBitmaps32;
	private readonly Bitmap[] _groupBitmaps48;

	private string _displayName;
	private PhysicalDirectory _source;
	private string _groupName;

	/// <summary>
	/// Any index out of range, including a negative one, falls back to entry 0.
	/// </summary>
	internal static LocaleEntry FromIndex(int index)
	{
		return Entries[(index >= 0 && index < Entries.Count) ? index : 0];
	}

	internal static LocaleEntry Current
	{
		get
		{
			// When the setting is outside what ComparisonHelpers.InRange accepts, the first entry
			// is returned instead of throwing.
			if (!ComparisonHelpers.InRange(AppSettings2.AppSettings.aiea, 0, Entries.Count))
			{
				return Entries[0];
			}
			return Entries[AppSettings2.AppSettings.aiea];
		}
	}

	internal static PhysicalDirectory ItemsRoot => PhysicalDirectory.Join(AppSettings2.Directories.ResourcesFolder, Strings.Lookup(""));

	/// <summary>
	/// Each first-level folder is a group, and each non-empty folder inside it becomes one entry
	/// named after itself and its group. Clearing first drops the old entries and their
	/// per-instance bitmaps from the list, but the static path caches keep their bitmaps.
	/// </summary>
	internal static void ReloadItems()
	{
		Entries.Clear();
		foreach (PhysicalDirectory item in ItemsRoot.Subdirectories)
		{
			foreach (PhysicalDirectory item2 in item.Subdirectories)
			{
				if (!item2.IsEmpty)
				{
					Entries.Add(new LocaleEntry(item2, item2.NameWithoutExtension, item.NameWithoutExtension));
				}
			}
		}
	}

	internal static void RefreshAll()
	{
		// The list is reloaded first, so the gallery and view refresh that follow find the rebuilt
		// list.
		ReloadItems();
		MainForm.Instance.BuildStyleGallery(true);
		MainForm.Instance.RefreshAllViews();
	}

	/// <summary>
	/// Only the bitmap slot arrays are allocated, so Source, DisplayName and GroupName stay null.
	/// </summary>
	internal LocaleEntry()
	{
		_bitmaps16 = new Bitmap[6];
		_bitmaps24 = new Bitmap[6];
		_bitmaps32 = new Bitmap[6];
		_bitmaps48 = new Bitmap[6];
		_skBitmaps16 = new SKBitmap[6];
		_skBitmaps24 = new SKBitmap[6];
		_skBitmaps32 = new SKBitmap[6];
		_skBitmaps48 = new SKBitmap[6];
		_pairBitmaps16 = new Bitmap[6];
		_pairBitmaps24 = new Bitmap[6];
		_pairBitmaps32 = new Bitmap[6];
		_pairBitmaps48 = new Bitmap[6];
		_tripleBitmaps16 = new Bitmap[6];
		_tripleBitmaps24 = new Bitmap[6];
		_tripleBitmaps32 = new Bitmap[6];
		_tripleBitmaps48 = new Bitmap[6];
		_groupBitmaps16 = new Bitmap[6];
		_groupBitmaps24 = new Bitmap[6];
		_groupBitmaps32 = new Bitmap[6];
		_groupBitmaps48 = new Bitmap[6];
	}

	internal LocaleEntry(PhysicalDirectory source, string displayName, string groupName)
	{
		_bitmaps16 = new Bitmap[6];
		_bitmaps24 = new Bitmap[6];
		_bitmaps32 = new Bitmap[6];
		_bitmaps48 = new Bitmap[6];
		_skBitmaps16 = new SKBitmap[6];
		_skBitmaps24 = new SKBitmap[6];
		_skBitmaps32 = new SKBitmap[6];
		_skBitmaps48 = new SKBitmap[6];
		_pairBitmaps16 = new Bitmap[6];
		_pairBitmaps24 = new Bitmap[6];
		_pairBitmaps32 = new Bitmap[6];
		_pairBitmaps48 = new Bitmap[6];
		_tripleBitmaps16 = new Bitmap[6];
		_tripleBitmaps24 = new Bitmap[6];
		_tripleBitmaps32 = new Bitmap[6];
		_tripleBitmaps48 = new Bitmap[6];
		_groupBitmaps16 = new Bitmap[6];
		_groupBitmaps24 = new Bitmap[6];
		_groupBitmaps32 = new Bitmap[6];
		_groupBitmaps48 = new Bitmap[6];
		Source = source;
		DisplayName = displayName;
		GroupName = groupName;
	}

	[JsonPropertyName("")]
	public string DisplayName
	{
		get
		{
			return _displayName;
		}
		set
		{
			_displayName = value;
		}
	}

	internal PhysicalDirectory Source
	{
		get
		{
			return _source;
		}
		set
		{
			_source = value;
		}
	}

	[JsonPropertyName("")]
	public string GroupName
	{
		get
		{
			return _groupName;
		}
		set
		{
			_groupName = value;
		}
	}

	string INamedKey.Key3 => DisplayName;

	string INamedAlias.Alias => DisplayName;

	string IValueHolder<string>.Value => DisplayName;

	/// <summary>
	/// Maps an image index to a file named after the index plus a looked-up suffix, inside the
	/// entry's folder.
	/// </summary>
	internal FsPath this[int index] => FsPath.JoinStringPart(Source.EntryValue, $"{index}.{Strings.Lookup("")}");

	/// <summary>
	/// Returns the SkiaSharp slot for the index while it holds a valid bitmap. Otherwise it
	/// rebuilds the slot from a copy of the detached-cache bitmap, so the shared Bitmap handed out
	/// by GetBitmap is not the one converted. The index must be 0 to 5.
	/// </summary>
	internal SKBitmap GetCachedSkBitmap(int index, FlagSet size = FlagSet.aicj)
	{
		SKBitmap[] array;
		switch (size)
		{
		case FlagSet.aicl:
			array = _skBitmaps16;
			break;
		case FlagSet.aicm:
			array = _skBitmaps24;
			break;
		case FlagSet.aicn:
			array = _skBitmaps32;
			break;
		default:
			array = _skBitmaps48;
			break;
		}
		SKBitmap[] array2 = array;
		SKBitmap sKBitmap = array2[index];
		// A slot that is not null is still rebuilt when BitmapValidator rejects it.
		if (sKBitmap != null && BitmapValidator.IsValid(sKBitmap))
		{
			return sKBitmap;
		}
		return array2[index] = BitmapConverter.ToSkBitmap(ImageOperations.CopyBitmap(GetBitmap(index, size, true), default(ImageOptions), null, (Mode2)15), (ImageAlphaMode)1, false);
	}

	internal SKBitmap GetSkBitmapByValue(double value, out sbyte bucket, FlagSet size = FlagSet.aicj)
	{
		// The bucket also comes back through the out parameter, narrowed to sbyte. Bucket numbers
		// stay within 0 to 5 here, so the narrowing loses nothing.
		return GetCachedSkBitmap(bucket = (sbyte)ValueToBucket(value), size);
	}

	/// <summary>
	/// Looks first in the per-instance array, then in the static cache for the path, and only after
	/// both miss does it load the icon file at the requested size.
	/// </summary>
	internal Bitmap GetBitmap(int index, FlagSet size, bool separateCache = false)
	{
		FsPath path = this[index];
		switch (size)
		{
		// Any size other than the four listed is treated as aicj, which uses the 48 arrays and
		// caches.
		default:
			size = FlagSet.aicj;
			break;
		case FlagSet.aicl:
		case FlagSet.aicm:
		case FlagSet.aicn:
		case FlagSet.aicj:
			break;
		}
		(Bitmap[], SKBitmap[], StringKeyDictionary<Bitmap>, StringKeyDictionary<Bitmap>) tuple;
		switch (size)
		{
		case FlagSet.aicl:
			tuple = (_bitmaps16, _skBitmaps16, s_iconCache16, s_detachedCache16);
			break;
		case FlagSet.aicm:
			tuple = (_bitmaps24, _skBitmaps24, s_iconCache24, s_detachedCache24);
			break;
		case FlagSet.aicn:
			tuple = (_bitmaps32, _skBitmaps32, s_iconCache32, s_detachedCache32);
			break;
		default:
			tuple = (_bitmaps48, _skBitmaps48, s_iconCache48, s_detachedCache48);
			break;
		}
		var (array, _, cache, detachedCache) = tuple;
		Bitmap bitmap = array[index];
		// A filled instance slot is returned even when separateCache is requested.
		if (bitmap != null)
		{
			return bitmap;
		}
		Bitmap value;
		if (!(separateCache ? detachedCache : cache).TryGetValue(FsPath.ToRawString(path), out value))
		{
			using Icon icon = new Icon(FsPath.ToRawString(path), PointConverter.UnpackSize(size));
			// A detached load never fills the instance slot, so that slot only holds a bitmap that
			// is also in the non-detached cache.
			if (separateCache)
			{
				detachedCache[FsPath.ToRawString(path)] = value = icon.ToBitmap();
			}
			else
			{
				cache[FsPath.ToRawString(path)] = (array[index] = value = icon.ToBitmap());
			}
		}
		return value;
	}

	internal Bitmap GetBitmapByValue(double value, FlagSet size, bool useRanges = true)
	{
		return GetBitmap(ValueToBucket(value, useRanges), size);
	}

	internal Bitmap GetBitmapByIndex(int level, FlagSet size, bool useRanges = true)
	{
		return GetBitmap(LevelToBucket(level, useRanges), size);
	}

	internal Icon GetIconByValue(double value, FlagSet? size = null, bool useRanges = true)
	{
		return GetIcon(ValueToBucket(value, useRanges), size);
	}

	/// <summary>
	/// Loads a new Icon from disk on every call without caching, so the caller owns and disposes
	/// it. Without a size, the Icon constructor's default size is used.
	/// </summary>
	internal Icon GetIcon(int index, FlagSet? size = null)
	{
		if (!size.HasValue)
		{
			return new Icon(FsPath.ToRawString(this[index]));
		}
		return new Icon(FsPath.ToRawString(this[index]), PointConverter.UnpackSize(size.Value));
	}

	/// <summary>
	/// Draws all six icons of a folder into a grid of three columns and two rows, with 4-pixel
	/// margins and 5 extra pixels between rows. With the default cellSize of 24 the bitmap is 84 by
	/// 64. Icons are loaded at 48 by 48 into the shared caches and scaled down into each cell.
	/// </summary>
	internal static Bitmap RenderIconGrid(FsPath folder, int cellSize = 24)
	{
		Bitmap bitmap = new Bitmap(cellSize * 3 + 12, cellSize * 2 + 16);
		using Graphics graphics = Graphics.FromImage(bitmap);
		graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
		for (int i = 0; i < 6; i++)
		{
			string key = FsPath.JoinStringPart(folder, i.ToString() + Strings.Lookup("")).ToString();
			if (!s_iconCache48.TryGetValue(key, out var value))
			{
				using Icon icon = new Icon(key, new Size(48, 48));
				s_iconCache48[key] = value = icon.ToBitmap();
				if (!s_detachedCache48.ContainsKey(key))
				{
					s_detachedCache48[key] = icon.ToBitmap();
				}
			}
			// The index runs right to left and bottom to top. With cellSize 24, icon 0 lands at
			// (53, 34) bottom right and icon 5 at (5, 5) top left, so the top row reads 5, 4, 3.
			graphics.DrawImage(value, new Rectangle(1 + (2 - i % 3) * cellSize + 4, 1 + (5 - i) / 3 * (cellSize + 5) + 4, cellSize, cellSize));
		}
		return bitmap;
	}

	/// <summary>
	/// The count must be at least 1, because a Bitmap cannot be created with zero width. A 24-wide
	/// source with a count of 3 gives a 72-wide strip.
	/// </summary>
	internal static Bitmap RepeatBitmap(Bitmap source, int count)
	{
		Bitmap bitmap = new Bitmap(source.Width * count, source.Height);
		using Graphics graphics = Graphics.FromImage(bitmap);
		graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
		for (int i = 0; i < count; i++)
		{
			graphics.DrawImage(source, new Rectangle(source.Width * i, 0, source.Width, source.Height));
		}
		return bitmap;
	}

	/// <summary>
	/// Without a leading pair, the single bucket icon is returned. Otherwise the icon for the
	/// average is tiled once per item and cached by size, item-count class and bucket. For example,
	/// an average of 45 with 2 items at aicm gives bucket 4 and uses _pairBitmaps24[4].
	/// </summary>
	internal Bitmap GetCompositeBitmap(Quartet quartet, FlagSet size)
	{
		if (!quartet.HasLeadingPair)
		{
			return GetBitmapByValue(quartet.Average, size);
		}
		int num = ValueToBucket(quartet.Average);
		int count = quartet.Count;
		Bitmap[] array;
		switch (size)
		{
		case FlagSet.aicl:
			switch (count)
			{
			case 2:
				array = _pairBitmaps16;
				break;
			case 3:
				array = _tripleBitmaps16;
				break;
			default:
				array = _groupBitmaps16;
				break;
			}
			break;
		case FlagSet.aicm:
			switch (count)
			{
			case 2:
				array = _pairBitmaps24;
				break;
			case 3:
				array = _tripleBitmaps24;
				break;
			default:
				array = _groupBitmaps24;
				break;
			}
			break;
		case FlagSet.aicn:
			switch (count)
			{
			case 2:
				array = _pairBitmaps32;
				break;
			case 3:
				array = _tripleBitmaps32;
				break;
			default:
				array = _groupBitmaps32;
				break;
			}
			break;
		default:
			switch (count)
			{
			case 2:
				array = _pairBitmaps48;
				break;
			case 3:
				array = _tripleBitmaps48;
				break;
			default:
				array = _groupBitmaps48;
				break;
			}
			break;
		}
		Bitmap bitmap;
		if (array.Length > num)
		{
			bitmap = array[num];
			if (bitmap != null)
			{
				return bitmap;
			}
		}
		bitmap = GetBitmapByValue(quartet.Average, size);
		// If the bucket has no slot in the array, the single icon is returned untiled.
		if (num >= array.Length)
		{
			return bitmap;
		}
		return array[num] = RepeatBitmap(bitmap, count);
	}

	/// <summary>
	/// Paints one coloured column per item, width divided by count pixels wide, from
	/// quartet[i].Page.Color, then draws the tiled icons over them with SourceOver so transparent
	/// icon pixels show the item colour. A 48-wide strip for 2 items gives two 24-pixel columns.
	/// Each call returns a new bitmap, while the untinted path returns the cached strip.
	/// </summary>
	internal Bitmap GetTintedBitmap(Quartet quartet, FlagSet size, bool tint = true)
	{
		Bitmap bitmap = GetCompositeBitmap(quartet, size);
		if (!quartet.HasLeadingPair || !tint)
		{
			return bitmap;
		}
		int count = quartet.Count;
		Bitmap bitmap2 = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
		int num = bitmap.Width / count;
		using Graphics graphics = Graphics.FromImage(bitmap2);
		for (int i = 0; i < count; i++)
		{
			using SolidBrush brush = new SolidBrush(ColorValue.ToDrawingColor(quartet[i].Page.Color));
			graphics.FillRectangle(brush, i * num, 0, num, bitmap2.Height);
		}
		graphics.CompositingMode = CompositingMode.SourceOver;
		graphics.DrawImageUnscaled(bitmap, 0, 0);
		return bitmap2;
	}

	/// <summary>
	/// With ranges, a value that ChartMath.IsWithinTolerance accepts gives 0. Any other value is
	/// rounded and matched against buckets 1 to 5, so 37.4 becomes 37 and bucket 4, and -60.4
	/// becomes -60 and bucket 1. A rounded value outside -100..100 matches nothing and stays 0.
	/// </summary>
	internal static int ValueToBucket(double value, bool useRanges = true)
	{
		int result = 0;
		if (useRanges)
		{
			if (ChartMath.IsWithinTolerance(value))
			{
				result = 0;
			}
			else
			{
				for (int i = 1; i < Buckets.Length; i++)
				{
					if (Buckets[i].Contains((int)Math.Round(value)))
					{
						result = i;
						break;
					}
				}
			}
		}
		else
		{
			// Without ranges, the value is rescaled by CoreUtilities.Rescale between the 0..1 and
			// -100..100 ranges, multiplied by 5 and rounded. The result is not clamped to 0 to 5.
			result = (int)Math.Round(CoreUtilities.Rescale<double>(value, 0.0, 1.0, -100.0, 100.0) * (double)(Buckets.Length - 1));
		}
		return result;
	}

	/// <summary>
	/// With ranges, negatives give 0, 0 to 22 give 1, 23 to 44 give 2, 45 to 65 give 3, 66 to 85
	/// give 4 and anything above 85 gives 5. Without ranges, the level is taken as a percentage of
	/// 5 and rounded: 40 gives 2, 60 gives 3 and 100 gives 5. Levels above 100 give buckets past 5.
	/// </summary>
	internal static int LevelToBucket(int level, bool useRanges = true)
	{
		if (useRanges)
		{
			return level switch
			{
				< 0 => 0,
				< 23 => 1,
				<= 44 => 2,
				<= 65 => 3,
				<= 85 => 4,
				_ => 5,
			};
		}
		return (int)Math.Round((double)level * 0.01 * (double)(Buckets.Length - 1));
	}

	/// <summary>
	/// Bucket 0 gives 0.0 directly instead of going through its 0..0 range. Every other bucket
	/// gives its range midpoint.
	/// </summary>
	internal static double GetBucketCenter(int bucket)
	{
		return (bucket == 0) ? 0.0 : Buckets[bucket].Midpoint;
	}

	/// <summary>
	/// Runs before any member is used, so Entries starts empty and the bucket table and caches
	/// exist before the first lookup.
	/// </summary>
	static LocaleEntry()
	{
		Entries = new List<LocaleEntry>();
		Buckets = new Maybe<int>[6]
		{
			Maybe<int>.FromBounds((0, 0)),
			Maybe<int>.FromBounds((-100, -60)),
			Maybe<int>.FromBounds((-59, -20)),
			Maybe<int>.FromBounds((-19, 20)),
			Maybe<int>.FromBounds((21, 60)),
			Maybe<int>.FromBounds((61, 100))
		};
		// Each cache gets the negation of FsPath.PlatformCaseSensitive as its flag, which ties
		// path-key matching to the platform setting.
		s_iconCache16 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_iconCache24 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_iconCache32 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_iconCache48 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_detachedCache16 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_detachedCache24 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_detachedCache32 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
		s_detachedCache48 = new StringKeyDictionary<Bitmap>(!FsPath.PlatformCaseSensitive);
	}
}
