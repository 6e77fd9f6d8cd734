/*
 * Combines seven interfaces, including ITuple, and adds a read-only RgbColor Dimensions property.
 */
using System.Runtime.CompilerServices;

public interface IRecordShape : IVector3Tuple, IElementList<float>, IArity, ISpanCounter<float>, ITuple, IColorSpace, IColorTransform
{
    RgbColor Dimensions { get; }
}
