/*
 * Holds a loadable record made of a payload, tag, issuer, subject, issue time and signature, along
 * with static key material built once when the type is first used. Parse hands non-empty text to
 * ILoadable.Load and returns null for empty input. The static constructor fixes SHA-256 as the
 * digest, derives a salt and two salted keys, and creates the shared default instance that
 * GetInstance and IDefaultable.Default return.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;


#nullable enable

public class SessionRecord : ILoadable, IDefaultable<SessionRecord> {
	public static readonly System.Security.Cryptography.HashAlgorithmName DigestAlgorithm;

	public static readonly string Salt;

	public static readonly string SaltedKeyA;

	public static readonly string SaltedKeyB;

	/// <summary>
	/// This is created once with IsDefault set, and every caller of GetInstance receives the same
	/// object.
	/// </summary>
	private static readonly SessionRecord defaultInstance;

	/// <summary>
	/// Payload is the only member that can change after construction, since the other properties
	/// are init-only.
	/// </summary>
	private Priority2 payload;

	private readonly string tag;

	private readonly string issuer;

	private readonly string subject;

	private readonly DateTime issuedAt;

	private readonly string signature;

	public static SessionRecord GetInstance() {
		return defaultInstance;
	}

	static SessionRecord IDefaultable<SessionRecord>.Default => GetInstance();
	/// <summary>
	/// This is true when Subject has a value according to StringExtensions.HasValue.
	/// </summary>
	public override bool HasValidSubject {
get {
			return StringExtensions.HasValue(Subject);
		}
}

	public SessionRecord() {
	}

	public static SessionRecord? Parse(string c)
	{
		if (!StringExtensions.IsEmpty(c))
		{
			return ILoadable.Load<SessionRecord>(c, true);
		}
		return null;
	}

	[JsonPropertyName("")]
	public Priority2 Payload {
		get {
			return payload;
		}
		set {
			payload = value;
		}
	}

	[JsonPropertyName("")]
	public string Tag {
		get {
			return tag;
		}
		init {
			tag = value;
		}
	}

	[JsonPropertyName("")]
	public string Issuer {
		get {
			return issuer;
		}
		init {
			issuer = value;
		}
	}

	[JsonPropertyName("")]
	public string Subject {
		get {
			return subject;
		}
		init {
			subject = value;
		}
	}

	[JsonPropertyName("")]
	public DateTime IssuedAt {
		get {
			return issuedAt;
		}
		init {
			issuedAt = value;
		}
	}

	public long IssuedTicks {
		get {
			return IssuedAt.Ticks;
		}
	}

	[JsonPropertyName("")]
	public string Signature {
		get {
			return signature;
		}
		init {
			signature = value;
		}
	}

	static SessionRecord() {
		DigestAlgorithm = System.Security.Cryptography.HashAlgorithmName.SHA256;
		// Salt has to be assigned before SaltedKeyA and SaltedKeyB, because both append it.
		// Reordering these lines would change their contents.
		Salt = StringExtensions.WrapWithTag(Strings.Lookup(""), Strings.Lookup(""), true, true);
		SaltedKeyA = StringExtensions.WrapWithTag(Strings.Lookup(""), Strings.Lookup(""), true, true) + Salt;
		SaltedKeyB = StringExtensions.WrapWithTag(Strings.Lookup(""), Strings.Lookup(""), true, true) + Salt;
		// The default instance is built last, after all the static strings have been assigned.
		SessionRecord c = new SessionRecord();
		c.IsDefault = true;
		defaultInstance = c;
	}
}
