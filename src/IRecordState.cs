/// <summary>
/// An empty interface with no members, so implementing it only marks a type.
/// </summary>
public interface IRecordState
{
}
