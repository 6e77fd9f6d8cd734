public partial struct InlineBuffers : IBufferReader
{
    private Block128 styleSet;
    private Block64 layoutRules;
    private Block16 colors;
    private Header16 textOptions;
    /// <summary>
    /// Width and height are unsigned, so they cannot hold negative values.
    /// </summary>
    private uint width;
    private uint height;
}
