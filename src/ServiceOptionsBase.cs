/// <summary>Service settings of the machine.</summary>
public class ServiceOptionsBase : ConfigurationValidator
{
}
