/// <summary>
/// Options of a WinForms control that hosts Avalonia content (<see cref="EmbeddedAvaloniaHost"/>).
/// </summary>
[Flags]
public enum HostOptions
{
    None = 0,
    CopyDataContext = 1,
    Transparent = 2,
    NoRedrawMessage = 4,
    SyncBackColor = 8,
    ComputeSize = 64,
    FillContent = 128,
    Standard = CopyDataContext | SyncBackColor | FillContent,
}
