using System.Windows.Forms;

internal partial class AppointmentDialog
{
	/// <summary>OK: a valid entry is saved and the dialog closes with OK.</summary>
	private void Accept()
	{
		if (!this.ValidateInput())
		{
			return;
		}
		this.SaveEntry();
		this.DialogResult = DialogResult.OK;
		this.Close();
	}
}
