public enum Gear
{
    Gear0 = 0,
    Gear1 = 1,
    // Where DocumentPreviewForm.ShowAt puts the tips: centred on the anchor, or below it.
    None = Gear0,
    Default = Gear0,
    Normal = Gear0,
    Docked = Gear1,
    Down = Gear1,
}
