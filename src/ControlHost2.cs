/// <summary>
/// Passes host options, and optionally an existing control, straight to the typed embedded Avalonia
/// host base.
/// </summary>
public class ControlHost2<T0> : TypedEmbeddedAvaloniaHost<T0> where T0 : global::Avalonia.Controls.Control, new()
{
	public ControlHost2(HostOptions options = default)
		: base(options)
	{
	}

	public ControlHost2(T0 control, HostOptions options = default)
		: base(control, options)
	{
	}
}
