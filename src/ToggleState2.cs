/// <summary>
/// An internal long-backed two-state value, with Inactive at zero and Active at one.
/// </summary>
internal enum ToggleState2 : long
{
    Inactive = 0L,
    Active = 1L,
}
