// Stand-in for Infragistics.Win (Appearance, ValueListItem, TimeZoneInfo and the enums the editors use).
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Plain enums and property holders that imitate Infragistics.Win types. Only FontData, the
    /// item collection and the time zone wrapper have any logic, and the other settings are stored
    /// without being drawn.
    /// </summary>
    public enum EmbeddableElementDisplayStyle { Default, Office2007, VisualStudio2005 }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, Never }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientStyle { None, Vertical, Horizontal }
    public enum HAlign { Default, Left, Center, Right }
    public enum UIElementBorderStyle { Default, None, Solid }
    public enum UIElementButtonStyle { Default, Borderless }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public float SizeInPoints { get; set; }
        public string Name { get; set; }

        internal Font Apply(Font font)
        {
            if (font == null) return null;
            if (Bold == DefaultableBoolean.Default && SizeInPoints <= 0 && string.IsNullOrEmpty(Name)) return font;
            return new Font(string.IsNullOrEmpty(Name) ? font.FontFamily : new FontFamily(Name), SizeInPoints > 0 ? SizeInPoints : font.SizeInPoints, Bold == DefaultableBoolean.True ? FontStyle.Bold : Bold == DefaultableBoolean.False ? FontStyle.Regular : font.Style);
        }
    }

    /// <summary>Colours, font, image and alignment of an element.</summary>
    public class Appearance
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public object Image { get; set; }
        public FontData FontData { get; } = new FontData();
        public HAlign TextHAlign { get; set; }
        public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = Enum.TryParse<HAlign>(value, true, out var a) ? a : HAlign.Default; }
        public string TextVAlignAsString { get; set; }
    }

    /// <summary>An item of a value list: DataValue is returned, DisplayText is shown.</summary>
    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; } = string.Empty;
        public Appearance Appearance { get; set; } = new Appearance();
        public override string ToString() => DisplayText ?? DataValue?.ToString() ?? string.Empty;
    }

    public class ValueListItemsCollection : Collection<object>
    {
        private readonly Action changed;
        internal ValueListItemsCollection(Action changed) { this.changed = changed; }
        public ValueListItem Add(object dataValue, string displayText) { var item = new ValueListItem(dataValue, displayText); Add(item); return item; }
        public void AddRange(object[] items) { foreach (var i in items) Items.Add(i); changed(); }
        public new ValueListItem this[int index] => base[index] as ValueListItem ?? new ValueListItem(base[index], base[index]?.ToString());
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    public class UIElementEventArgs : EventArgs { }

    /// <summary>A time zone (wraps System.TimeZoneInfo).</summary>
    public class TimeZoneInfo
    {
        internal TimeZoneInfo(System.TimeZoneInfo zone) { Zone = zone; }
        internal System.TimeZoneInfo Zone { get; }
        public string StandardName => Zone.StandardName;
        public string DisplayName => Zone.DisplayName;
        public TimeSpan UtcOffset => Zone.GetUtcOffset(DateTime.UtcNow);
        public override string ToString() => Zone.DisplayName;
    }
}
