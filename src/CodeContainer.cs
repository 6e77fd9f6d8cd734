/*
 * Pairs a KeyPair format, which only derived classes may replace, with a DecodedCode that callers
 * can set and that is serialized.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;


#nullable enable

public class CodeContainer
{
	public const string Prefix = "pai";

	private KeyPair format;

	private DecodedCode code;

	public KeyPair Format {
		get {
			return format;
		}
		protected set {
			format = value;
		}
	}

	[JsonPropertyName("")]
	public DecodedCode Code {
		get {
			return code;
		}
		set {
			code = value;
		}
	}
}
