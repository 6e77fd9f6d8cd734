public enum Shade
{
    Shade0 = 0,
    Shade1 = 1,
}
