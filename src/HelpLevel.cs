/// <summary>The symmetric algorithms <see cref="CryptoHelper"/> creates; <see cref="Full"/> names none of them.</summary>
public enum HelpLevel
{
    Aes,
    TripleDes,
    Rc2,
    Des,
    Full,
}
