/*
 * Holds display settings as properties over private fields whose initializers are the defaults. A
 * new instance, including one System.Text.Json builds before applying JSON values, starts with
 * depth 1 and labels, grid, legend, tooltips and animation on, while collapsed, pinned and visible
 * start off.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

public class DisplayOptions : IJsonOnDeserialized
{
	public int Depth { get => depth; set => depth = value; }
	/// <summary>
	/// Creates an empty list on first read, so Pairs never returns null, even after being set to
	/// null.
	/// </summary>
	public List<KeyValuePair<string, int>> Pairs { get => pairs ?? (pairs = []);
		set => pairs = value; }
	public bool ShowLabels { get => showLabels; set => showLabels = value; }
	public bool ShowGrid { get => showGrid; set => showGrid = value; }
	public bool ShowLegend { get => showLegend; set => showLegend = value; }
	public bool ShowTooltips { get => showTooltips; set => showTooltips = value; }
	public bool Collapsed { get => collapsed; set => collapsed = value; }
	public bool Pinned { get => pinned; set => pinned = value; }
	public bool Visible { get => visible; set => visible = value; }
	public bool Animated { get => animated; set => animated = value; }

	private int depth = 1;

	private List<KeyValuePair<string, int>>? pairs;

	private bool showLabels = true;

	private bool showGrid = true;

	private bool showLegend = true;

	private bool showTooltips = true;

	private bool collapsed;

	private bool pinned;

	private bool visible;

	private bool animated = true;

	internal static DisplayOptions Create(List<KeyValuePair<string, int>>? pairs = null)
	{
		DisplayOptions options = new() {
			Pairs = pairs ?? []
		};
		return options;
	}

	public void OnDeserialized()
	{
	}
}
