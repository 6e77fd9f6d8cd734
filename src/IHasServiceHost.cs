/// <summary>An application that runs on a <see cref="ServiceHost"/>.</summary>
public interface IHasServiceHost
{
    ServiceHost Host { get; }
}
