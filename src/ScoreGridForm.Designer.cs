using System.Windows.Forms;
using DevComponents.DotNetBar;
using Janus.Windows.GridEX;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;

internal sealed partial class ScoreGridForm
{
    private System.ComponentModel.Container components;
    private ImageList categoryImages;
    private GridEXPrintDocument printDocument;
    private Bar toolBar;
    private ItemContainer optionsContainer;
    private LabelItem optionsLabel;
    private ButtonItem optionButton1;
    private ButtonItem optionButton2;
    private ButtonItem optionButton3;
    private ButtonItem optionButton4;
    private ButtonItem optionButton5;
    private ButtonItem optionButton6;
    private ButtonItem optionButton7;
    private ItemContainer modeContainer;
    private LabelItem modeLabel;
    private ComboBoxItem modeComboBox;
    private Bar statusBar;
    private LabelItem statusLabel;
    private SuperTooltip superTooltip;
    private LabelX messageLabel;
}
