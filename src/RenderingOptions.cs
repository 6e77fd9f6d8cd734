/*
 * Holds one hardware-acceleration flag, true by default and stored under the HardwareAccelerated
 * JSON key, with an ignored alias of that name over the same field.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

public partial class RenderingOptions : ConfigurationValidator
{
	[global::MarkerAttribute]
	[JsonPropertyName("HardwareAccelerated")]
	public bool HardwareAccelerationSetting
	{
		get
		{
			return hardwareAccelerated;
		}
		set
		{
			hardwareAccelerated = value;
		}
	}

	[JsonIgnore]
	public bool HardwareAccelerated
	{
		get
		{
			return HardwareAccelerationSetting;
		}
		set
		{
			HardwareAccelerationSetting = value;
		}
	}

	public RenderingOptions()
	{
		hardwareAccelerated = true;
	}
}
