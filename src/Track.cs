public enum Track
{
    Normal = 0,
    Track1 = 1,
    Track2 = 2,
    Track3 = 3,
}
