public enum Track
{
    Normal = 0,
    Track1 = 1,
    Track2 = 2,
    Track3 = 3,
    // the main window's behaviour (MainWindowBehavior) and, under the same values, the side panel shown first
    WindowMinimize = Track1,
    WindowRestore = Track2,
    WindowKeepTop = Track3,
    Photos = Track1,
    Files = Track2,
}
