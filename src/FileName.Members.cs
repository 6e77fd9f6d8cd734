public partial struct FileName {
    /// <summary>The empty file name.</summary>
    public static FileName Default => EmptyValue;
}
