using System.Windows.Forms;

/// <summary>Base of the program's dialog windows.</summary>
public class FormBase : Form
{
}
