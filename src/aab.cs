/// <summary>An application that runs on a <see cref="ServiceHost"/>.</summary>
public interface aab
{
    ServiceHost Host { get; }
}
