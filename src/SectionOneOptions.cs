/// <summary>First section of <see cref="AppConfig"/>.</summary>
public class SectionOneOptions
{
}
