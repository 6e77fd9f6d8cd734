/// <summary>
/// An enum with no named members, so only its zero default exists.
/// </summary>
public enum Priority2
{
}
