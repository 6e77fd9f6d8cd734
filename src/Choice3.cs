public enum Choice3 : int
{
    Off = 0,
    On = 1,
}
