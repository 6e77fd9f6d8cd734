/// <summary>A product version (major.minor), as a product code carries it.</summary>
public readonly struct ProductShape
{
    public ProductShape(int major, int minor)
    {
        Major = major;
        Minor = minor;
    }

    public int Major { get; }

    public int Minor { get; }

    public static bool Differs(ProductShape expected, ProductShape actual)
    {
        return expected.Major != actual.Major || expected.Minor != actual.Minor;
    }

    public override string ToString() => $"{Major}.{Minor}";
}
