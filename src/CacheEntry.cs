/// <summary>A remembered answer to a message: the button chosen and whether the message is still shown.</summary>
public class CacheEntry<T> where T : struct
{
    public T ajuo { get; set; }

    public bool ajut { get; set; } = true;

    public void Remember(T value, bool hide)
    {
        ajuo = value;
        ajut = !hide;
    }
}
