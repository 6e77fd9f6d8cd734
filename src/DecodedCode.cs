/*
 * Turns a 30-symbol, dash-grouped code into typed fields. Encode converts the cleaned text from
 * base 36 to a 38-digit hex string, splits it into two interleaved streams, decrypts one of them
 * and interleaves the result back into a 23-character raw string. The string constructor reads
 * kind, issue status and value, version, region, access flags, mode and an optional extra byte
 * from that raw string, some at fixed offsets and some at offsets that depend on a computed
 * position. TryParse and CheckConstraints add length, alphabet, kind, version, region and expiry
 * checks on top of the constructor, while ParseResult still returns a partial result when decoding
 * throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json.Serialization;


#nullable enable

public sealed class DecodedCode
{
	public const int DefaultGroupSize = 6;

	public const int ShortGroupSize = 5;

	public const int TotalLength = 30;

	public const string Separator = "-";

	public const char SeparatorChar = '-';

	public const string Alphabet = "123456ABCDEF789GHIZXYTERQWSL09";

	public static readonly DateTime Epoch = new DateTime(2012, 1, 1, 0, 0, 0, 0);

	private readonly string raw;

	private readonly string clean;

	private readonly StatusCode kind;

	private readonly Digit region;

	private readonly int major;

	private readonly int minor;

	private readonly IssueInfo issue;

	private readonly ExtraInfo extra;

	private readonly Shift flags;

	private readonly Shade mode;

	public StatusCode Kind => kind;

	public Digit Region => region;

	public int Major => major;

	public int Minor => minor;

	public CodeHeader Header => new CodeHeader(Kind, Region);

	public ProductShape Version => new ProductShape(Major, Minor);

	public CodeResult Result => new CodeResult(Header, Version);

	/// <summary>
	/// When decoding throws, the exception is swallowed: the header keeps expectedKind with Region
	/// None, and Version stays at its default.
	/// </summary>
	public static CodeResult ParseResult(string c, StatusCode expectedKind = StatusCode.None)
	{
		CodeResult result;
		result = default(CodeResult);
		CodeHeader header = new CodeHeader(expectedKind, Digit.None);
		try
		{
			DecodedCode code = new DecodedCode(c, StatusCodeMap.GetKeyIndex(expectedKind));
			header.Kind = code.Kind;
			header.Region = code.Region;
			result.Version = new ProductShape(code.Major, code.Minor);
		}
		catch
		{
		}
		result.Header = header;
		return result;
	}

	public IssueInfo Issue => issue;

	public Priority5 IssueStatus => Issue.Status;

	public long IssueTicks => Issue.Ticks;

	public ExtraInfo Extra => extra;

	public AccessFlags ExtraKind => Extra.Kind;

	public byte? ExtraByte => Extra.Value;

	public CodeSummary Summary => new CodeSummary(Region, IssueStatus, IssueTicks, ExtraKind, ExtraByte);

	public Shift Flags => flags;

	public Shade Mode => mode;

	/// <summary>
	/// Builds an instance from already known parts; Encode and Clean are not run here, so raw and
	/// clean are stored exactly as given.
	/// </summary>
	public DecodedCode(string rawCode, string cleanCode, StatusCode codeKind, Digit codeRegion, int codeMajor, int codeMinor, Priority5 issueStatus = Priority5.None, long issueTicks = 0L, AccessFlags extraKind = AccessFlags.None, Shift codeFlags = Shift.None, Shade codeMode = Shade.None, byte extraByte = 0)
	{
		raw = rawCode;
		clean = cleanCode;
		kind = codeKind;
		region = codeRegion;
		major = codeMajor;
		minor = codeMinor;
		@flags = codeFlags;
		@mode = codeMode;
		issue = new IssueInfo(issueStatus, issueTicks);
		AccessFlags accessFlags = extraKind;
		byte? value;
		// Without Shift.HasExtraByte in codeFlags the extraByte argument is dropped and
		// Extra.Value is null, so a nonzero byte does not survive on its own.
		if (!FlagHelper.HasFlag(codeFlags, Shift.HasExtraByte))
		{
			value = null;
		}
		else
		{
			value = extraByte;
		}
		extra = new ExtraInfo(accessFlags, value);
	}

	/// <summary>
	/// Any failure in Encode, in hex parsing or in indexing past the end of raw throws out of this
	/// constructor; TryParse, TryCreate and ParseResult turn that into a false or partial result.
	/// </summary>
	public DecodedCode(string c, int e = 0)
	{
		clean = Clean(c);
		raw = Encode(clean, e);
		// Four hex digits at raw offsets 12 to 15 carry the kind value. Its number o is also used
		// again below to compute the position.
		int o = (int)BaseConverter.ParseBase(raw.Substring(12, 4), 16);
		kind = StatusCodeMap.FromValue(o);
		Priority5 id;
		// The character at raw[21] selects how the four value digits are read, and every other
		// character means no issue data.
		switch (raw[21])
		{
		case '7':
			id = Priority5.Counted;
			break;
		case 'B':
			id = Priority5.Dated;
			break;
		case 'E':
			id = Priority5.Metered;
			break;
		default:
			id = Priority5.None;
			break;
		}
		Priority5 status = id;
		long p = 0L;
		if (status != Priority5.None)
		{
			// The value digits are gathered from raw offsets 10, 11, 20 and 22. For example,
			// "0010" is 16: an amount of 16 for Counted or Metered, or the ticks of Epoch plus 16
			// days for Dated.
			string digits = raw.Substring(10, 2) + raw.Substring(20, 1) + raw.Substring(22, 1);
			switch (status)
			{
			case Priority5.Counted:
			case Priority5.Metered:
				p = BaseConverter.ParseBase(digits, 16);
				break;
			case Priority5.Dated:
				p = Epoch.AddDays(BaseConverter.ParseBase(digits, 16)).Ticks;
				break;
			}
		}
		else
		{
			p = 0L;
		}
		issue = new IssueInfo(status, p);
		// The two hex digits are turned into their decimal text before being split. For example,
		// "7B" is 123, which gives major 12 and minor 3, and "0F" is 15, which gives major 1 and
		// minor 5.
		string versionDigits = Convert.ToString(BaseConverter.ParseBase(raw.Substring(18, 2), 16));
		if (versionDigits.Length > 2)
		{
			major = MathUtil.ParseInt(versionDigits.Substring(0, 2), 0, 10, false);
			minor = MathUtil.DigitValue(versionDigits[2]);
		}
		else
		{
			major = MathUtil.DigitValue(versionDigits[0]);
			minor = MathUtil.DigitValue(versionDigits[1]);
		}
		// The position drives the region offset, the flag digit offset, the mode character and the
		// extra-byte characters below, so changing Major, Minor or kind moves all of them.
		int position = MathUtil.ReduceDigits(o + Major + Minor, 9u, 10);
		// 1 + position - 1 is simply position, so the region is the single hex digit at
		// raw[position].
		region = (Digit)(byte)BaseConverter.ParseBase(raw.Substring(1 + position - 1, 1), 16);
		string flagDigits = "";
		// Position 9 takes its first flag digit from raw[8] instead of raw[10]. The second digit
		// always comes from raw[16].
		if (position == 9)
		{
			flagDigits = raw.Substring(8, 1);
		}
		else
		{
			flagDigits = raw.Substring(position + 1, 1);
		}
		flagDigits += raw.Substring(16, 1);
		AccessFlags accessFlags = (AccessFlags)(byte)BaseConverter.ParseBase(flagDigits, 16);
		byte? extraByte = null;
		char modeChar;
		if (position == 5 || position == 4)
		{
			modeChar = raw[7];
		}
		else
		{
			modeChar = raw[5];
		}
		// The mode is the character's distance from 'F', so 'F' gives 0 and 'G' gives 1. Flags and
		// the extra byte are only read when this is at least 1.
		mode = (Shade)(modeChar - 70);
		if ((int)Mode >= 1)
		{
			string text = "";
			if (position < 7)
			{
				text = raw.Substring(8, 2);
			}
			else
			{
				text = raw.Substring(1, 2);
			}
			flags = (Shift)(byte)BaseConverter.ParseBase(text, 16);
			if (FlagHelper.HasFlag(Flags, Shift.HasExtraByte))
			{
				int high = 0;
				int low = 0;
				// The extra byte combines the characters' UTF-16 code values, not their hex digit
				// values. For example, '1' and '2' give 49 * 16 + 50 = 834, which the byte cast
				// reduces to 66.
				if (position < 3)
				{
					high = raw[4];
					low = raw[6];
				}
				else if (position == 3)
				{
					high = raw[1];
					low = raw[2];
				}
				else if (position == 4)
				{
					high = raw[3];
					low = raw[6];
				}
				else if (position >= 5)
				{
					high = raw[3];
					low = raw[4];
				}
				extraByte = (byte)(high * 16 + low);
			}
		}
		extra = new ExtraInfo(accessFlags, extraByte);
	}

	/// <summary>
	/// Although it is called Encode, this method reverses the transport form: it decrypts part of
	/// the code with the key from GetDefaultKey(e) and the default IV. A decryption failure
	/// propagates to the caller.
	/// </summary>
	public static string Encode(string c, int e = 0)
	{
		// The hex text is left-padded to 38 digits so that the fixed slice offsets below always
		// fall inside it.
		string text = BaseConverter.ConvertBase(StringExtensions.RemoveChar(c, '-').ToUpper(), 36, 16, true, 1, '0').PadLeft(38, '0');
		StringBuilder stringBuilder = new StringBuilder();
		StringBuilder stringBuilder2 = new StringBuilder();
		// The A stream takes hex offsets 0-1, 5-8, 17-25 and 28, which makes 16 characters. The B
		// stream takes offsets 2-4, 9-16, 26-27 and 29-37, which makes 22 characters, and only B
		// is decrypted.
		stringBuilder.Append(text, 0, 2);
		stringBuilder2.Append(text, 2, 3);
		stringBuilder.Append(text, 5, 4);
		stringBuilder2.Append(text, 9, 8);
		stringBuilder.Append(text, 17, 9);
		stringBuilder2.Append(text, 26, 2);
		stringBuilder.Append(text, 28, 1);
		stringBuilder2.Append(text, 29, 9);
		string s = stringBuilder.ToString();
		string s2 = CryptoHelper.DecryptBase64(TextEncodingHelper.GetAsciiString(stringBuilder2.ToString()) + "=", CryptoHelper.CreateAlgorithm(HelpLevel.Full, false), Encoding.UTF8.GetBytes(GetDefaultKey(e)), CryptoDefaults.InitVector.ToArray(), default(TextEncoding));
		// The raw string is A[0..5], B[0..3], A[5..12], B[3..7] and A[12..16]. This requires at
		// least 7 decrypted characters and makes raw 23 characters long.
		StringBuilder stringBuilder3 = new StringBuilder();
		stringBuilder3.Append(s, 0, 5);
		stringBuilder3.Append(s2, 0, 3);
		stringBuilder3.Append(s, 5, 7);
		stringBuilder3.Append(s2, 3, 4);
		stringBuilder3.Append(s, 12, 4);
		return stringBuilder3.ToString();
	}

	public override string ToString()
	{
		return clean;
	}

	/// <summary>
	/// Raw and RawGrouped expose the decrypted form, while the other cases use the cleaned input.
	/// Any unknown value returns the cleaned text ungrouped.
	/// </summary>
	public string Format(Cadence c)
	{
		string result;
		switch (c)
		{
		case Cadence.Raw:
			result = raw;
			break;
		case Cadence.RawGrouped:
			result = Group(raw, ShortGroupSize);
			break;
		case Cadence.ShortGrouped:
			result = Group(clean, ShortGroupSize);
			break;
		case Cadence.Grouped:
			result = Group(clean, DefaultGroupSize);
			break;
		default:
			result = clean;
			break;
		}
		return result;
	}

	/// <summary>
	/// The length check counts dashes, but CountMatching then requires exactly 30 characters from
	/// Alphabets.CodeChars. Only the outer catch and the Region None case return false while e
	/// still holds its last value, which is Empty at that point.
	/// </summary>
	public static bool TryParse(string c, out TokenKind e, out DecodedCode? o, StatusCode? p = default, ProductShape? y = default)
	{
		o = null;
		e = TokenKind.Empty;
		if (StringExtensions.IsEmpty(c))
		{
			return false;
		}
		if (c.Length < 30)
		{
			e = TokenKind.TooShort;
			return false;
		}
		try
		{
			if (CountMatching(c) != 30)
			{
				e = TokenKind.Invalid;
				return false;
			}
			try
			{
				// The expected kind is cast straight to a ushort key index here, whereas
				// ParseResult maps it through StatusCodeMap.GetKeyIndex.
				o = new DecodedCode(c, (ushort)p.GetValueOrDefault());
			}
			catch
			{
				e = TokenKind.Invalid;
				return false;
			}
			if (!CheckConstraints(o, out var reason, p, y))
			{
				e = reason;
				return false;
			}
			if (o.Region == Digit.None)
			{
				return false;
			}
			if (o.Issue.IsExpired)
			{
				e = TokenKind.Expired;
				return false;
			}
		}
		catch
		{
			return false;
		}
		e = TokenKind.Valid;
		return true;
	}

	/// <summary>
	/// The checks run in order: null, then kind, then version. Only the first failure is reported,
	/// and a null expectation skips its check.
	/// </summary>
	public static bool CheckConstraints(DecodedCode? code, out TokenKind reason, StatusCode? expectedKind = default, ProductShape? expectedVersion = default)
	{
		reason = TokenKind.Valid;
		if (code == null)
		{
			reason = TokenKind.Empty;
			return false;
		}
		if (expectedKind.HasValue)
		{
			StatusCode? r = expectedKind;
			StatusCode actual = code.Kind;
			if (!(r.GetValueOrDefault() == actual && r.HasValue))
			{
				reason = TokenKind.WrongKind;
				return false;
			}
		}
		if (expectedVersion.HasValue && ProductShape.Differs(expectedVersion.GetValueOrDefault(), code.Version))
		{
			reason = TokenKind.WrongVersion;
			return false;
		}
		return true;
	}

	public static string GetDefaultKey(int c = 0)
	{
		return Strings.Lookup("");
	}

	public static string Group(string value, int size = 6, string separator = "-")
	{
		return StringExtensions.InsertEvery(value, separator, size, Pip.None);
	}

	public static string FormatGrouped(string c)
	{
		return Group(c.ToUpperInvariant());
	}

	/// <summary>
	/// Dashes are removed and letters uppercased. A null value returns fallback instead, which may
	/// itself be null.
	/// </summary>
	public static string Clean(string? value, string? fallback = "")
	{
		string? c = value?.Replace("-", "").ToUpperInvariant();
		return c ?? fallback;
	}

	/// <summary>
	/// This always decodes with key index 0 and runs none of the validity checks that TryParse
	/// makes.
	/// </summary>
	public static bool TryCreate(string? c, out DecodedCode? e, out Exception? o)
	{
		e = null;
		o = null;
		try
		{
			e = new DecodedCode(c);
		}
		catch (Exception ex)
		{
			o = ex;
			return false;
		}
		return true;
	}

	internal static int CountMatching(string value)
	{
		return StringJoiner.Count<char>(value.AsSpan(), (char c) => ((ReadOnlySpan<char>)Alphabets.CodeChars).Contains(c));
	}
}
