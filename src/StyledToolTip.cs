/*
 * A tooltip that keeps a title for each control and combines a title with a text for each bar
 * item. Popup looks up the title of the control that is hovered. Colours come from Colors when it
 * is set, and otherwise from a table built for HeaderStyle.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Control = System.Windows.Forms.Control;
using ToolTip = System.Windows.Forms.ToolTip;

/// <summary>
/// Tooltips of a dialog's controls and bar items, each with its own title, in the colours of a <see cref="ColorTable"/>.
/// </summary>
internal sealed class StyledToolTip : ToolTip
{
    private readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
    private readonly Dictionary<BaseItem, (string Title, string Text)> itemTips = new Dictionary<BaseItem, (string Title, string Text)>();
    private ColorTable colors;

    public StyledToolTip()
    {
        // Runs on every popup. Controls with no stored title get an empty title, so an earlier
        // title does not carry over.
        this.Popup += (sender, e) => this.ToolTipTitle = e.AssociatedControl != null && this.titles.TryGetValue(e.AssociatedControl, out string title) ? title : string.Empty;
    }

    /// <summary>The header style whose colours are used while <see cref="Colors"/> is not set.</summary>
    public HeaderStyleSettings HeaderStyle
    {
        get;
        set
        {
            field = value;
            // The header style's table is used only while no explicit Colors are set.
            this.ApplyColors(this.colors ?? ColorTable.CreateForTheme(value));
        }
    }

    public ColorTable Colors
    {
        get => this.colors;
        set
        {
            this.colors = value;
            this.ApplyColors(value ?? ColorTable.CreateForTheme(this.HeaderStyle));
        }
    }

    public void SetToolTipTitle(Control control, string title) => this.titles[control] = title;

    /// <summary>
    /// Keeps the stored title and replaces only the text. The same holds the other way in the title
    /// setter.
    /// </summary>
    public void SetItemToolTip(BaseItem item, string text) => this.SetItemTip(item, this.itemTips.GetValueOrDefault(item).Title, text);

    public void SetItemToolTipTitle(BaseItem item, string title) => this.SetItemTip(item, title, this.itemTips.GetValueOrDefault(item).Text);

    private void SetItemTip(BaseItem item, string title, string text)
    {
        this.itemTips[item] = (title, text);
        // Example: title "Save" and text "Ctrl+S" give "Save\nCtrl+S". If either is empty, only
        // the other one is shown.
        item.Tooltip = string.IsNullOrEmpty(title) ? text : string.IsNullOrEmpty(text) ? title : title + "\n" + text;
    }

    private void ApplyColors(ColorTable table)
    {
        this.BackColor = table.BackColor;
        this.ForeColor = table.TextColor;
    }
}
