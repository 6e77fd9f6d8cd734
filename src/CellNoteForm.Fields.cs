internal partial class CellNoteForm
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label Label1;

    private System.Windows.Forms.TextBox TextBox_panel;

    private DevComponents.DotNetBar.ButtonX Ok_Button;

    private DevComponents.DotNetBar.ButtonX Cancel_Button;
}
