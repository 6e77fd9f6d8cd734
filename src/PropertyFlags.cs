/// <summary>Payload that tells which setting a published property change came from.</summary>
public enum PropertyFlags
{
    yeg,
}
