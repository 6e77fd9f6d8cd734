/// <summary>The kind of a product code, as the four hex digits of the code give it.</summary>
public enum StatusCode : ushort
{
    None = 0,
}

/// <summary>Maps a product code's kind to the number the code carries and to the key index it is read with.</summary>
public static class StatusCodeMap
{
    public static StatusCode FromValue(int value) => (StatusCode)(ushort)value;

    public static int GetKeyIndex(StatusCode kind) => (int)kind;
}
