using System.Windows.Forms;
using UserControl = System.Windows.Forms.UserControl;

/// <summary>Base of the program's views and panels that can be activated.</summary>
public class UserControlBase : UserControl
{
}
