using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Button = System.Windows.Forms.Button;

internal partial class DocumentPreviewForm
{
    private System.ComponentModel.IContainer components;

    private PanelEx panelEx1;

    private PanelEx pb4;

    private ItemPanel itemPanel1;

    private ItemContainer itemContainer1;

    private ItemContainer itemContainer2;

    private ButtonItem buttonItemB1;

    private ButtonItem buttonItemC1;

    private ButtonItem buttonItemC2;

    private CheckBoxX mbCheckBoxX1;

    private Button metroButton1;

    private ButtonX metroButton2;

    private ButtonX pb3;

    private PictureBox pb;

    private LinkLabel StilLabel4;

    private WebBrowser wb;
}
