/// <summary>
/// Adds TryMatch to IValidatable and IAsyncSource; it reports success and also returns an
/// HttpStatus.
/// </summary>
public interface IMatcher : IValidatable, IAsyncSource
{
    bool TryMatch(Tier2 tier, bool flag, out HttpStatus status);
}
