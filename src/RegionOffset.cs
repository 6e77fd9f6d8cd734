/// <summary>Packed pair of 16-bit values: width in the high word, height in the low word (see <c>SplitHighLow</c>).</summary>
public enum RegionOffset : uint
{
}
