public enum Priority : int
{
    Low = 0,
    Medium = 1,
    High = 2,
    Critical = 3,
}
