using System.Drawing;
using Image = System.Drawing.Image;
namespace JALRERIX.LEGACY;

/// <summary>
/// Both icons are looked up on every property read, not stored here.
/// </summary>
public static class SharedResources
{
	/// <summary>
	/// Gets tip icon.
	/// </summary>
	public static Image TipIcon => AlertStyle.MessageBoxIcon_Information;

	/// <summary>
	/// Gets information icon.
	/// </summary>
	public static Image InfoIcon => AlertStyle.InfoGeneric_16x16;
}
