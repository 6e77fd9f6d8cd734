using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;

internal partial class AppointmentDialog
{
	/// <summary>
	/// Container for the designer-made components that are not controls, kept so they can be
	/// disposed along with the dialog.
	/// </summary>
	private IContainer components;
	private Image selectedImage;
	/// <summary>
	/// The using aliases pin Label, Button and Image to the Windows Forms and System.Drawing types.
	/// These fields keep meaning those types even if another imported namespace adds a type of the
	/// same name.
	/// </summary>
	private Label leftHeaderLabel;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor groupEditor;
	private DevComponents.DotNetBar.ButtonX imageButton;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor titleEditor;
	private Label groupLabel;
	private Label titleLabel;
	private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateEditor;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor typeCombo;
	private Label typeLabel;
	private Label dateLabel;
	private Label hiddenInfoLabel;
	private Label rightHeaderLabel;
	private DevComponents.DotNetBar.SuperTooltip superTooltip;
	private Button okButton;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor1;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor2;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor3;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor4;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor5;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor6;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor7;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor8;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor9;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor10;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkEditor11;
	private Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor secondTimeZoneEditor;
	private PictureBox logoPictureBox;
	private DevComponents.DotNetBar.Controls.CheckBoxX agreeCheckBox;
	private Label okLabel;
	private DevComponents.DotNetBar.LabelX linkLabel;
	private Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor timeZoneEditor;
	private Label timeZoneLabel;
	private Label secondTimeZoneLabel;
	private Label noteLabel;
	private Label iconLabel;
}
