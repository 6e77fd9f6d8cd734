/// <summary>
/// Declares a parameterless IsValid check whose rules each implementer defines.
/// </summary>
public interface IValidatable
{
    bool IsValid();
}
