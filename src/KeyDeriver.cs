using System.IO;

/// <summary>Derives key bytes from a password: the hash of its encoded text, hashed again once per further iteration.</summary>
public static class KeyDeriver
{
    public static byte[] DeriveBytes(string password, StatusCode2 algorithm, BindingOptions<TextEncoding> encoding, int iterations = 0)
    {
        byte[] bytes = encoding.Value.Inner.GetBytes(password ?? "");
        for (int i = 0; i <= iterations; i++)
        {
            using MemoryStream stream = new MemoryStream(bytes);
            bytes = HashHelper.ComputeHashBytes(stream, algorithm);
        }
        return bytes;
    }
}
