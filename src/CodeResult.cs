/// <summary>What a product code says about itself: its header (kind and edition) and its version.</summary>
public struct CodeResult
{
    public CodeResult(CodeHeader header, ProductShape version)
    {
        Header = header;
        Version = version;
    }

    public CodeHeader Header { get; set; }

    public ProductShape Version { get; set; }
}

/// <summary>The kind of a product code and the edition (region digit) it grants.</summary>
public struct CodeHeader
{
    public CodeHeader(StatusCode kind, Digit region)
    {
        Kind = kind;
        Region = region;
    }

    public StatusCode Kind { get; set; }

    public Digit Region { get; set; }
}
