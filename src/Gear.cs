public enum Gear
{
    Gear0 = 0,
    Gear1 = 1,
    // where a hint shows beside the area it points at
    None = Gear0,
    Normal = Gear1,
    Default = Gear1,
    Down = 2,
    Docked = 3,
}
