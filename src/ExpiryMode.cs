/// <summary>The modes of the expiry dialog (<see cref="ExpiryDialog.Mode"/>): a duration, or else a date.</summary>
internal static class ExpiryMode
{
    public const SwitchState Duration = SwitchState.On;
}
