public enum Route
{
    Route0 = 0,
    Route1 = 1,
    Route2 = 2,
}
