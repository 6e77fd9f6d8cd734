public enum Channel2
{
    Primary = 0,
    Channel1 = 1,
    Channel22 = 2,
    Channel3 = 3,
    // the side of the tray panel
    NoTray = Primary,
    LeftTray = Channel1,
    RightTray = Channel22,
}
