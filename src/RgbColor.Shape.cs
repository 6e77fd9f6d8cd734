using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;

public partial struct RgbColor : IRecordShape
{
    /// <summary>The colour as RGB (itself).</summary>
    public RgbColor Dimensions => this;

    /// <summary>Red, green and blue as one vector, by reference.</summary>
    [UnscopedRef]
    public ref Vector3 Vector => ref vector;

    /// <summary>Writes red, green and blue to <paramref name="buffer"/>; false when it holds fewer than three.</summary>
    public bool TryCopyTo(Span<float> buffer, out int count)
    {
        if (buffer.Length < 3)
        {
            count = 0;
            return false;
        }
        vector.CopyTo(buffer);
        count = 3;
        return true;
    }
}
