/*
 * Activatable flag whose IsActive serializes to JSON as "#" and backs Enabled.
 */
using System.Text.Json.Serialization;

public interface IEnabledFlag : IActivatable {
	[JsonPropertyName("#")]
	bool IsActive { get; set; }

	public bool Enabled => IsActive;

	bool IActivatable.IsActive2 => IsActive;
}
