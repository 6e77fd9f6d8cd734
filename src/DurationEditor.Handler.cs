internal partial class DurationEditor
{
    /// <summary>
    /// Callback signature that receives a new duration as a TimeSpan.
    /// </summary>
    internal delegate void DurationChangedHandler(System.TimeSpan duration);
}
