/// <summary>
/// Option bits, with ReadWrite combining Read and Write, plus alias names.
/// </summary>
public enum OptionMode : int
{
    Unset = 0,
    Read = 1,
    Write = 2,
    Extended = 65536,
    ReadWrite = 3,
    None = Unset,
    ReplaceSeparators = Read,
    Normalize = Write,
    PopRoot = Extended,
}
