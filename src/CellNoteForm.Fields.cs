internal partial class CellNoteForm
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label Label1;

    private System.Windows.Forms.TextBox TextBox_panel;

    private DevComponents.DotNetBar.ButtonX Ok_Button;

    private DevComponents.DotNetBar.ButtonX Cancel_Button;

    private MeasurementCell cell;

    private bool textSelected;

    /// <summary>Shows the note of the cell.</summary>
    internal void Bind(MeasurementCell value)
    {
        cell = value;
        // textSelected is cleared before LoadText fills the box, so the selection state of the
        // previous cell does not carry over to the new one.
        textSelected = false;
        LoadText();
    }
}
