// Stand-in for Infragistics.Win.UltraWinEditors (the text, combo, numeric, date, time-zone, colour and check editors): each wraps the matching WinForms control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(string key) { Key = key; }
        public string Key { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public int Width { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    public class EditorButtonsCollection : Collection<EditorButton>
    {
        private readonly Action changed;
        internal EditorButtonsCollection(Action changed) { this.changed = changed; }
        /// <summary>
        /// Only inserting and clearing rebuild the buttons shown, so removing or replacing an item
        /// leaves the old button on screen, whereas the Infragistics collection updates the editor
        /// on every change.
        /// </summary>
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    /// <summary>An editor: one WinForms control filling it, with buttons on its right.</summary>
    public abstract class EditorButtonControlBase : UserControl, ISupportInitialize
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        protected EditorButtonControlBase()
        {
            Editor = new EmbeddableEditor(this);
            ButtonsRight = new EditorButtonsCollection(RebuildButtons);
            Controls.Add(buttons);
            Size = new Size(100, 21);
        }

        protected void SetInner(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            inner.BringToFront();
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.Enter += (s, e) => OnEnter(e);
            inner.Leave += (s, e) => OnLeave(e);
        }

        public EditorButtonsCollection ButtonsRight { get; }
        /// <summary>
        /// These style, appearance, flat and theme settings are only stored here, and the inner
        /// WinForms control keeps its own look, whereas the Infragistics editors draw with these
        /// settings.
        /// </summary>
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public event EditorButtonEventHandler EditorButtonClick;
        public EmbeddableEditor Editor { get; }
        public bool AlwaysInEditMode { get; set; }
        /// <summary>Takes what was typed as the value.</summary>
        internal virtual void CommitEdit() { }
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() { ResumeLayout(true); Invalidate(true); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private void RebuildButtons()
        {
            buttons.Controls.Clear();
            foreach (var b in ButtonsRight)
            {
                var editorButton = b;
                var button = new Button { Text = b.Text, Width = b.Width > 0 ? b.Width : 22, Height = Height, Margin = Padding.Empty, Image = b.Appearance.Image as Image, FlatStyle = FlatStyle.System };
                button.Click += (s, e) => { editorButton.RaiseClick(); EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(editorButton)); };
                buttons.Controls.Add(button);
            }
        }
    }

    /// <summary>An editor whose text can be edited.</summary>
    public abstract class TextEditorControlBase : EditorButtonControlBase
    {
    }

    /// <summary>The editing part of an editor control.</summary>
    public class EmbeddableEditor
    {
            private readonly EditorButtonControlBase owner;
            internal EmbeddableEditor(EditorButtonControlBase owner) { this.owner = owner; }
            /// <summary>Leaves editing; applyChanges keeps the typed text.</summary>
            public bool ExitEditMode(bool forceExit, bool applyChanges)
            {
                // forceExit is ignored here and the result is always true, and leaving edit mode
                // is done by moving focus to the parent's next control.
                if (applyChanges) owner.CommitEdit();
                owner.Parent?.SelectNextControl(owner, true, true, true, true);
                return true;
            }
    }

    public class UltraTextEditor : TextEditorControlBase
    {
        private readonly TextBox box = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        public UltraTextEditor()
        {
            SetInner(box);
            box.TextChanged += (s, e) => { base.Text = box.Text; OnTextChanged(e); ValueChanged?.Invoke(this, e); };
        }
        public override string Text { get => box.Text; set => box.Text = value; }
        public object Value { get => box.Text; set => box.Text = value?.ToString() ?? string.Empty; }
        public bool Multiline { get => box.Multiline; set => box.Multiline = value; }
        public ScrollBars Scrollbars { get => box.ScrollBars; set => box.ScrollBars = value; }
        public bool ReadOnly { get => box.ReadOnly; set => box.ReadOnly = value; }
        public event EventHandler ValueChanged;
    }

    /// <summary>A combo box of ValueListItems (or other objects); Value is the selected item's DataValue.</summary>
    public class UltraComboEditor : TextEditorControlBase
    {
        private readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.System };
        private bool syncing;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(SyncItems);
            SetInner(combo);
            combo.SelectedIndexChanged += (s, e) => { if (syncing) return; SelectionChanged?.Invoke(this, e); ValueChanged?.Invoke(this, e); };
            combo.TextChanged += (s, e) => { if (!syncing) OnTextChanged(e); };
            // ReadOnly here only closes the list again right after it opens, with BeforeDropDown
            // not raised, while the arrow keys can still change the selection; a read-only
            // Infragistics combo keeps its value.
            combo.DropDown += (s, e) => { var args = new CancelEventArgs { Cancel = ReadOnly }; if (!ReadOnly) BeforeDropDown?.Invoke(this, args); if (args.Cancel) combo.BeginInvoke(new Action(() => combo.DroppedDown = false)); };
            combo.DropDownClosed += (s, e) => AfterCloseUp?.Invoke(this, e);
            combo.Enter += (s, e) => AfterEnterEditMode?.Invoke(this, e);
            combo.MouseEnter += (s, e) => MouseEnterElement?.Invoke(this, new UIElementEventArgs());
        }

        public ValueListItemsCollection Items { get; }
        public ImageList ImageList { get; set; }
        public DropDownStyle DropDownStyle
        {
            get => combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown;
            set => combo.DropDownStyle = value == DropDownStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }
        public int SelectedIndex { get => combo.SelectedIndex; set => combo.SelectedIndex = value < combo.Items.Count ? value : -1; }
        public ValueListItem SelectedItem { get => SelectedIndex >= 0 ? Items[SelectedIndex] : null; set => SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        public object Value
        {
            get => SelectedIndex >= 0 ? Items[SelectedIndex].DataValue : (combo.DropDownStyle == ComboBoxStyle.DropDown ? combo.Text : null);
            set
            {
                int index = Items.Select((item, i) => (item, i)).FirstOrDefault(p => Equals((p.item as ValueListItem)?.DataValue ?? p.item, value)).i;
                SelectedIndex = Items.Count > 0 && Equals(Items[index].DataValue ?? Items[index], value) ? index : -1;
                if (SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = value?.ToString() ?? string.Empty;
            }
        }
        public override string Text { get => combo.Text; set => combo.Text = value; }
        public int SelectionLength { get => combo.SelectionLength; set => combo.SelectionLength = value; }
        /// <summary>A read-only combo shows its text but does not drop down.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>Shown while nothing is selected.</summary>
        public string NullText { get; set; } = string.Empty;
        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler BeforeDropDown;
        public event EventHandler AfterCloseUp;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler<UIElementEventArgs> MouseEnterElement;

        private void SyncItems()
        {
            syncing = true;
            var selected = combo.SelectedIndex;
            combo.Items.Clear();
            foreach (var item in Items) combo.Items.Add(item);
            combo.SelectedIndex = selected < combo.Items.Count ? selected : -1;
            syncing = false;
        }

    }

    /// <summary>A number editor; Value is the number (an int unless MaskInput has decimals).</summary>
    public class UltraNumericEditor : EditorButtonControlBase
    {
        private readonly NumericUpDown upDown = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        private string maskInput = string.Empty;

        public UltraNumericEditor()
        {
            SetInner(upDown);
            upDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public object Value
        {
            get => Box(upDown.Value);
            set
            {
                var v = value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, v));
            }
        }
        private object Box(decimal v) => upDown.DecimalPlaces > 0 ? (object)(double)v : (int)v;
        public object MinValue { get => Box(upDown.Minimum); set { upDown.Minimum = Convert.ToDecimal(value, CultureInfo.InvariantCulture); } }
        public object MaxValue { get => Box(upDown.Maximum); set { upDown.Maximum = Convert.ToDecimal(value, CultureInfo.InvariantCulture); } }
        /// <summary>The input mask ("nnn" or "nn.nn"): its decimals set the decimal places; several dots ("nn.nnn.nnn") group digits.</summary>
        public string MaskInput
        {
            get => maskInput;
            // Only the digits after a single dot are read, giving the decimal places ("nn.nn"
            // gives 2), and nothing is enforced while typing beyond MinValue and MaxValue, whereas
            // the Infragistics editor restricts input to the mask.
            set { maskInput = value ?? string.Empty; int dot = maskInput.IndexOf('.'); upDown.DecimalPlaces = dot < 0 || dot != maskInput.LastIndexOf('.') ? 0 : maskInput.Length - dot - 1; }
        }
        /// <summary>
        /// PromptChar and FormatString are stored but not used, so the up-down box shows the plain
        /// number, while the Infragistics editor formats its display with FormatString.
        /// </summary>
        public char PromptChar { get; set; } = '_';
        public string FormatString { get; set; } = string.Empty;
        internal override void CommitEdit() => _ = upDown.Value;
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public event EventHandler ValueChanged;
    }

    /// <summary>A date and time editor.</summary>
    public class UltraDateTimeEditor : EditorButtonControlBase
    {
        private readonly DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
        private string maskInput = string.Empty;

        public UltraDateTimeEditor()
        {
            SetInner(picker);
            picker.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public DateTime DateTime { get => picker.Value; set => picker.Value = Clamp(value); }
        /// <summary>
        /// Setting Value to null, or to anything that is not a DateTime, is ignored and the old
        /// date stays, whereas the Infragistics editor can hold an empty value.
        /// </summary>
        public object Value { get => picker.Value; set { if (value is DateTime d) picker.Value = Clamp(d); } }
        public DateTime MinDate { get => picker.MinDate; set => picker.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
        public DateTime MaxDate { get => picker.MaxDate; set => picker.MaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value; }
        /// <summary>The input mask: with hours the time is shown as well.</summary>
        public string MaskInput
        {
            get => maskInput;
            set
            {
                maskInput = value ?? string.Empty;
                bool date = maskInput.Contains("mm/") || maskInput.Contains("dd") || maskInput.Contains("yy") || maskInput.Contains("{date}");
                bool time = maskInput.Contains("hh") || maskInput.Contains("{time}") || maskInput.Contains("{LOC}hh");
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = date && time ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm" : time ? "HH:mm" : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                picker.ShowUpDown = time && !date;
            }
        }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public event EventHandler ValueChanged;

        private DateTime Clamp(DateTime d) => d < picker.MinDate ? picker.MinDate : d > picker.MaxDate ? picker.MaxDate : d;
    }

    /// <summary>A time zone picker; Value is an Infragistics.Win.TimeZoneInfo.</summary>
    public class UltraTimeZoneEditor : EditorButtonControlBase
    {
        private readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public UltraTimeZoneEditor()
        {
            foreach (var zone in System.TimeZoneInfo.GetSystemTimeZones()) combo.Items.Add(new Infragistics.Win.TimeZoneInfo(zone));
            SetInner(combo);
            combo.SelectedIndexChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public object Value
        {
            get => combo.SelectedItem;
            set => combo.SelectedItem = value is Infragistics.Win.TimeZoneInfo tz ? combo.Items.Cast<Infragistics.Win.TimeZoneInfo>().FirstOrDefault(z => z.Zone.Id == tz.Zone.Id) : null;
        }
        public event EventHandler ValueChanged;

        public Infragistics.Win.TimeZoneInfo FindByStandardName(string standardName) =>
            combo.Items.Cast<Infragistics.Win.TimeZoneInfo>().FirstOrDefault(z => z.StandardName == standardName);
    }

    /// <summary>A colour picker: a swatch button that opens the colour dialog.</summary>
    public class UltraColorPicker : EditorButtonControlBase
    {
        private readonly Button swatch = new Button { FlatStyle = FlatStyle.Flat };
        private Color color = Color.Empty;

        public UltraColorPicker()
        {
            SetInner(swatch);
            swatch.Click += (s, e) =>
            {
                using var dialog = new ColorDialog { Color = Color.IsEmpty ? DefaultColor : Color, FullOpen = true };
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) Color = dialog.Color;
            };
        }

        public Color Color
        {
            get => color;
            set { color = value; swatch.BackColor = value.IsEmpty ? SystemColors.Control : value; swatch.Text = value.IsEmpty ? string.Empty : ColorTranslator.ToHtml(value); ColorChanged?.Invoke(this, EventArgs.Empty); }
        }
        public Color DefaultColor { get; set; } = Color.Empty;
        public event EventHandler ColorChanged;
    }

    /// <summary>A check box.</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
