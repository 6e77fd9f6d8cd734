/*
 * Modal dialog for editing a text note on a measurement cell. ShowEditor runs an access query and,
 * only when it yields true, builds the form, binds the cell and shows it over the main window.
 * Notes are keyed by the cell's date, scope id and unit id; OK saves then closes, Cancel closes
 * without saving.
 */
using System;

internal partial class CellNoteForm : TooltipHostForm
{
    public CellNoteForm()
    {
        InitializeComponent();
        // Set after InitializeComponent, which creates the text box.
        TextBox_panel.MaxLength = 250;
    }

    internal static void ShowEditor(MeasurementCell c)
    {
        bool basicMode = Guard<bool>.Get(AccessChecker.Query(ProductCatalog.ProductDefinitions.ThresholdSetting, Priority.Normal, default(AccessOptions), null));
        if (!basicMode)
        {
            return;
        }
        using var form = new CellNoteForm();
        form.Bind(c);
        form.ShowDialog(MainForm.Instance);
    }

    private void LoadText()
    {
        // A cell with no stored note shows an empty box.
        TextBox_panel.Text = DataPoint.TryFind(cell.Date, cell.Scope.Id, cell.Unit.Id, out DataPoint note) ? note.Text : "";
    }

    private void SaveText()
    {
        DataPoint.Save(cell.Date, cell.Scope.Id, cell.Unit.Id, -101.0, TextBox_panel.Text);
    }

    private void TextBox_panel_Click(object sender, EventArgs e)
    {
        // Only the first click selects all the text; later clicks place the caret normally.
        if (!textSelected)
        {
            TextBox_panel.SelectAll();
            textSelected = true;
        }
    }

    private void Ok_Button_Click(object sender, EventArgs e)
    {
        SaveText();
        Close();
    }

    private void Cancel_Button_Click(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        Label1 = new System.Windows.Forms.Label();
        TextBox_panel = new System.Windows.Forms.TextBox();
        TextBox_panel.Click += TextBox_panel_Click;
        Cancel_Button = new DevComponents.DotNetBar.ButtonX();
        Cancel_Button.Click += Cancel_Button_Click;
        Ok_Button = new DevComponents.DotNetBar.ButtonX();
        Ok_Button.Click += Ok_Button_Click;
        SuspendLayout();
        Label1.BackColor = System.Drawing.Color.Transparent;
        Label1.Location = new System.Drawing.Point(10, 10);
        Label1.Name = Strings.Lookup("");
        Label1.Size = new System.Drawing.Size(241, 43);
        Label1.TabIndex = 2;
        Label1.Text = "";
        TextBox_panel.Location = new System.Drawing.Point(10, 43);
        TextBox_panel.Multiline = true;
        TextBox_panel.Name = Strings.Lookup("");
        TextBox_panel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        TextBox_panel.Size = new System.Drawing.Size(241, 121);
        TextBox_panel.TabIndex = 0;
        Cancel_Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        Cancel_Button.BackColor = System.Drawing.Color.Transparent;
        Cancel_Button.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Cancel_Button.Location = new System.Drawing.Point(177, 172);
        Cancel_Button.Name = Strings.Lookup("");
        Cancel_Button.Size = new System.Drawing.Size(74, 25);
        Cancel_Button.TabIndex = 8;
        Cancel_Button.Text = Strings.Lookup("");
        Ok_Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        Ok_Button.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        Ok_Button.BackColor = System.Drawing.Color.Transparent;
        Ok_Button.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        Ok_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
        Ok_Button.Location = new System.Drawing.Point(97, 172);
        Ok_Button.Name = Strings.Lookup("");
        Ok_Button.Size = new System.Drawing.Size(74, 25);
        Ok_Button.TabIndex = 7;
        Ok_Button.Text = Strings.Lookup("");
        AcceptButton = Ok_Button;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = Cancel_Button;
        ClientSize = new System.Drawing.Size(260, 206);
        Controls.Add(Cancel_Button);
        Controls.Add(Ok_Button);
        Controls.Add(TextBox_panel);
        Controls.Add(Label1);
        Name = Strings.Lookup("");
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = Strings.Lookup("");
        ResumeLayout(false);
        PerformLayout();
    }
}
