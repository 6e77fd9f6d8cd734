public enum Window2
{
    Window0 = 0,
    Window1 = 1,
    Window22 = 2,
}
