/// <summary>
/// Adds paired Initialize and Shutdown calls to matcher, validation and async-source contracts.
/// </summary>
public interface IWorkspaceHost : IMatcher, IValidatable, IAsyncSource
{
    void Initialize();

    void Shutdown();
}
