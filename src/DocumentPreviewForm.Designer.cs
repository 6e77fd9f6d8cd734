using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Button = System.Windows.Forms.Button;
using Image = System.Drawing.Image;

partial class DocumentPreviewForm
{
    #region Public Methods

    private void InitializeComponent()
    {              
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentPreviewForm));
        mbCheckBoxX1                       = new CheckBoxX();
        pb4                                = new PanelEx();
        wb                                 = new WebBrowser();
        StilLabel4                         = new LinkLabel();
        pb                                 = new PictureBox();
        itemPanel1                         = new ItemPanel();
        itemContainer1                     = new ItemContainer();
        buttonItemB1                       = new ButtonItem();
        itemContainer2                     = new ItemContainer();
        buttonItemC1                       = new ButtonItem();
        buttonItemC2                       = new ButtonItem();
        pb3                                = new ButtonX();
        metroButton2                       = new ButtonX();
        panelEx1                           = new PanelEx();
        metroButton1                       = new Button();
        pb4.SuspendLayout();
        ((ISupportInitialize)pb).BeginInit();
        SuspendLayout();
                                
        mbCheckBoxX1.Anchor                                 = AnchorStyles.Bottom | AnchorStyles.Left;
        mbCheckBoxX1.BackColor                              = Color.Transparent;
        mbCheckBoxX1.BackgroundStyle.CornerType             = eCornerType.Square;
        mbCheckBoxX1.Checked                                = true;
        mbCheckBoxX1.CheckState                             = CheckState.Checked;
        mbCheckBoxX1.CheckValue                             = "Y";
        mbCheckBoxX1.FocusCuesEnabled                       = false;
        mbCheckBoxX1.Location                               = new Point( 12  , 199 );
        mbCheckBoxX1.Name                                   = "";
        mbCheckBoxX1.Size                                   = new Size( 565  , 31 );
        mbCheckBoxX1.TabIndex                               = 2;
        mbCheckBoxX1.Text                                   = "";
        mbCheckBoxX1.TextColor                              =  Color.Black;
        
        pb4.Anchor                        = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pb4.ColorSchemeStyle              = (eDotNetBarStyle)4;
        pb4.Controls.Add                  ( wb );
        pb4.Controls.Add                  ( StilLabel4 );
        pb4.Location                      = new Point( 157  , 9 );
        pb4.Name                          = "";
        pb4.Size                          = new Size( 579  , 183 );
        pb4.Style.Alignment               = StringAlignment.Center;
        pb4.Style.BackColor1.Color        = Color.Transparent;
        pb4.Style.BackColor2.Color        = Color.Transparent;
        pb4.Style.Border                  = eBorderType.SingleLine ;
        pb4.Style.BorderColor.ColorSchemePart = ( eColorSchemePart ) 53;
        pb4.Style.ForeColor.ColorSchemePart   = ( eColorSchemePart ) 54;
        pb4.Style.GradientAngle           = 90 ;
        pb4.TabIndex                      = 4;
        
        wb.AllowNavigation                  = false ;
        wb.AllowWebBrowserDrop              = false ;
        wb.Anchor                           = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right ;
        wb.IsWebBrowserContextMenuEnabled   = false ;
        wb.Location                         = new Point( 9  , 3 );
        wb.MinimumSize                      = new Size(  20  , 20 );
        wb.Name                             = "wb" ;
                                
        wb.ScriptErrorsSuppressed           = true ;

        wb.Size                             = new Size( 561 ,155 );
        wb.TabIndex                         =2 ;
        wb.TabStop                          = false ;
                                
        wb.WebBrowserShortcutsEnabled       = false;

        StilLabel4.Anchor                  = AnchorStyles.Bottom | AnchorStyles.Right ;
        StilLabel4.AutoSize                = true;
        StilLabel4.LinkColor               = Color.RoyalBlue;
        StilLabel4.Location                = new Point( 499  , 161 );
        StilLabel4.Name                    = "";
        StilLabel4.Size                    = new Size( 70 , 13 );
        StilLabel4.TabIndex                = 1;
        StilLabel4.TabStop                 =true;
        StilLabel4.Text                    ="View lines";
        StilLabel4.Click                   += ( a , b )=>
                                                    {                         
                                                         openstimelog();
                                                    };

        pb.Anchor                          = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        pb.BackColor                       =  Color.Transparent;
        pb.Image                          = ( ( Image ) ( resources.GetObject( "field" ) ) ) ;
        pb.Location                        = new Point(  12 , 39  );
        pb.Name                            = "";
        pb.Size                            = new Size( 128  , 128 );
        pb.SizeMode                       = PictureBoxSizeMode.CenterImage ;
        pb.TabIndex                        = 0;
        pb.TabStop                        = false ;
                                
        itemPanel1.Anchor                          = AnchorStyles.Top | AnchorStyles.Right;
        itemPanel1.BackColor                       =  Color.Transparent;
        itemPanel1.BackgroundStyle.BackColor       =  Color.Transparent;
        itemPanel1.BackgroundStyle.BorderColor     =  Color.Transparent;
        itemPanel1.BackgroundStyle.CornerType      = eCornerType.Square;
        itemPanel1.BackgroundStyle.PaddingBottom   = 1;
        itemPanel1.BackgroundStyle.PaddingLeft     = 1;
        itemPanel1.BackgroundStyle.PaddingRight    = 1;
        itemPanel1.BackgroundStyle.PaddingTop      = 1;
        itemPanel1.ContainerControlProcessDialogKey= true ;
        itemPanel1.Items.AddRange( new BaseItem[]
                                   {
                                       itemContainer1 ,
                                       itemContainer2
                                   }
                                 );
        
        itemPanel1.LicenseKey                      = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
        itemPanel1.Location                        = new Point( 659  , 9 );
        itemPanel1.Name                            = "";
        itemPanel1.Size                            = new Size( 111  , 24 );
        itemPanel1.TabIndex                        = 7;
        itemPanel1.Text                            = "";
        itemPanel1.Visible                         = false;

        itemContainer1.BackgroundStyle.CornerType  = eCornerType.Square;
        itemContainer1.BeginGroup                  = true ;
        itemContainer1.GlobalItem                  = false ;
        itemContainer1.Name                        = "";
        itemContainer1.SubItems.AddRange           ( new BaseItem[]{  buttonItemB1  } );
        itemContainer1.TitleStyle.CornerType       = eCornerType.Square ;
        itemContainer1.Visible                     = false;
        
        buttonItemB1.GlobalItem            = false;
        buttonItemB1.Image                 = ( ( Image ) ( resources.GetObject( "log2" ) ) );
        buttonItemB1.Name                  = "";
        buttonItemB1.Text                  = "View lines";
        buttonItemB1.Visible               = false;
        buttonItemB1.Click                += new EventHandler( statuskey_Click );

        itemContainer2.BackgroundStyle.CornerType  = eCornerType.Square;
        itemContainer2.BeginGroup                  = true;
        itemContainer2.GlobalItem                  = false;
        itemContainer2.Name                        = "";
        itemContainer2.SubItems.AddRange           ( new BaseItem[]
                                                                   {
                                                                       buttonItemC1 ,
                                                                       buttonItemC2
                                                                   }
                                                    );
        itemContainer2.TitleStyle.CornerType       = eCornerType.Square;
        
        buttonItemC1.GlobalItem            = false;
        buttonItemC1.Image                 = ( ( Image ) ( resources.GetObject( "appguide1" ) ) );
        buttonItemC1.Name                  = "";
        buttonItemC1.Text                  = "Show instructions for current page";
        buttonItemC1.Visible               = false;
        buttonItemC1.Click                += new EventHandler( appguide3Click );

        buttonItemC2.GlobalItem            = false;
        buttonItemC2.Image                 = ( ( Image ) ( resources.GetObject( "log2" ) ) );
        buttonItemC2.Name                  = "";
        buttonItemC2.Text                  = "View SST log";
        buttonItemC2.Click                += new EventHandler( (e,c) => { openstimelog(); return; } );

        pb3.AccessibleRole                  = AccessibleRole.PushButton;
        pb3.Anchor                          = AnchorStyles.Bottom | AnchorStyles.Right;
        pb3.BackColor                       = Color.Transparent;
        pb3.ColorTable                     = ( eButtonColor ) 7;
        pb3.Image                          = ( ( Image ) ( resources.GetObject( "message12" ) ) );
        pb3.Location                        = new Point( 542  , 199 );
        pb3.Name                            = "";
        pb3.Size                            = new Size( 94 , 27 );
        pb3.TabIndex                        = 9;
        pb3.Text                            = "Help";
        pb3.Click                         += new EventHandler( pb3_Click );

        metroButton2.AccessibleRole       = AccessibleRole.PushButton;
        metroButton2.Anchor               = AnchorStyles.Bottom | AnchorStyles.Right;
        metroButton2.BackColor            =  Color.Transparent;
        metroButton2.ColorTable           = ( eButtonColor ) 7;
        metroButton2.Image                = ( ( Image ) ( resources.GetObject( "next2" ) ) );
        metroButton2.ImagePosition        = eImagePosition.Right;
        metroButton2.Location             = new Point( 642  , 199 );
        metroButton2.Name                 = "";
        metroButton2.Size                 = new Size( 94 , 27 );
        metroButton2.TabIndex             = 5;
        metroButton2.Text                 = "Close";
        metroButton2.Click                += new EventHandler( MetroButton2_Click );

        panelEx1.CanvasColor               =  SystemColors.Control;
        panelEx1.Location                  = new Point( 12  , 1 );
        panelEx1.Name                      = "";
        panelEx1.Size                      = new Size( 597  , 36 );
        panelEx1.Style.BackColor1.Alpha    = ( byte ) 0;
        panelEx1.Style.BackColor1.Color    = Color.Transparent;
        panelEx1.Style.BackColor2.Alpha    = ( byte ) 0;
        panelEx1.Style.BackColor2.Color    = Color.Transparent;
        panelEx1.Style.BorderColor.ColorSchemePart = ( eColorSchemePart ) 53;
        panelEx1.Style.Font               = new Font( "Segoe UI" , 14.25f, FontStyle.Bold , GraphicsUnit.Point ,  (byte) 0  );
        panelEx1.Style.ForeColor.Color     = Color.Black;
        panelEx1.Style.GradientAngle       = 90;
        panelEx1.TabIndex                  = 10;
        panelEx1.Text                      = "";
        panelEx1.Visible                   = false ;

        metroButton1.DialogResult                  = DialogResult.OK;
        metroButton1.Location                      = new Point( 652  , 202 );
        metroButton1.Name                          = "";
        metroButton1.Size                          = new Size( 75 , 23 );
        metroButton1.TabIndex                      = 11;
        metroButton1.Text                          = "Close";
        metroButton1.UseVisualStyleBackColor       = true;
        metroButton1.Click                += new EventHandler( closebutton_Click );

        AcceptButton                       = metroButton1;
        AutoScaleDimensions                = new SizeF( 7f , 15f ) ;
        AutoScaleMode                      = AutoScaleMode.Font   ;

        BackgroundImage                    = ( ( Image ) ( resources.GetObject( "application" ) ) ) ;
        CancelButton                       = metroButton1         ;
        ClientSize                         = new Size( 746 , 234 );
        ControlBox                         = false;
        Controls.Add                       ( pb3                  );
        Controls.Add                       ( pb                   );
        Controls.Add                       ( metroButton2         );
        Controls.Add                       ( pb4                  );
        Controls.Add                       ( mbCheckBoxX1         );
        Controls.Add                       ( panelEx1             );
        Controls.Add                       ( itemPanel1           );
        Controls.Add                       ( metroButton1         );
        Name                               = "";
        Text                               = "";
        
        pb4.ResumeLayout                   ( false );
        pb4.PerformLayout();
        ((ISupportInitialize)pb).EndInit();
        ResumeLayout( false );
        
    }
    
    #endregion
    #region Private Constants and Vars                                     
    #endregion
}
