/// <summary>The look of a ribbon window.</summary>
public enum WindowTheme
{
    Office2007 = 0,
}
