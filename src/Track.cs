public enum Track
{
    Track0 = 0,
    Track1 = 1,
    Track2 = 2,
    Track3 = 3,
}
