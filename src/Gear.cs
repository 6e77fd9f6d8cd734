public enum Gear
{
    Gear0 = 0,
    Gear1 = 1,
}
