using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

internal partial class DocumentPreviewForm : TooltipHostForm
{
    #region Constructor
    
    internal DocumentPreviewForm( TutorTipGroup pTipGroup )
    {                                    
        InitializeComponent();

        Text        = "";
        
        mcoTipGroup = pTipGroup;
        
        showcurrent();
    }
    
    #endregion
    #region Public Constants and Vars                                                                                                                
    #endregion
    #region Properties
    #endregion
    #region AccessMethods
    #endregion
    # region Publuc methods

    #endregion
    #region Eventhandling

    private string newhtml()
    {
        string sapΣ = "<htmlptr>"+mcoTipGroup.Items[mnCurrentStringIndex].StrName+@"</htmlptr>
"+PhysicalDirectory.ToPathString(AppSettings2.Current.ResourceDirectory)+"";            
        string sa3Σ = mcoTipGroup.Items[mnCurrentStringIndex].StrValue;           
        string sa2Σ = @"</htmlptr>
";
                            
        string path = FsPath.ToRawString ( FsPath.JoinStringPart ( AppSettings2.Current.TempDirectory.EntryValue , "HTM" ) );
        System.IO.File.WriteAllText(path,string.Concat(sapΣ, sa3Σ, sa2Σ),TextEncoding.Utf8);
        return path;

    }         
    
    private void showcurrent()
    {
        if (mnCurrentStringIndex==0)
            {
                pb3.Visible = false;

                if (mcoTipGroup.Items.Count==1)
                    {
                        metroButton2.Text = "Close";              
                        
                    }
                else
                    {
                        metroButton2.Text = "Next";                  
                    }
                        
            }
        else  if (mnCurrentStringIndex==mcoTipGroup.Items.Count-1)
            {
                pb3.Visible = true;
                metroButton2.Text = "Close";              
                                    
            }
        else
            {
                pb3.Visible = true;
                metroButton2.Text = "Next";              
                
            }

        pb.Image = mcoTipGroup.Items[mnCurrentStringIndex].Image;
        panelEx1.Text =  mcoTipGroup.Items[mnCurrentStringIndex].StrName;   
        wb.Navigate(newhtml());
        wb.Refresh();
        
        bool h=System.IO.File.Exists(mcoTipGroup.Items[mnCurrentStringIndex].StrKey);
        if (h)
            {
                 turnbutton2on();
            }
        else
            {
                buttonItemB1.Image = AlertStyle.StatusOffImage;
                
            }
        buttonItemB1.Enabled=h;

   }
   
    private void turnbutton2on()
    {
        mbStatuskey2 = true;
        buttonItemB1.Image=AlertStyle.StatusOnImage;
        SuperTooltipService.SetSuperTooltip(buttonItemB1, new SuperTooltipInfo("Click here to open file location","","" ,null ,null,( eTooltipColor ) 17) ) ;
    }

    private void updatestatus()
    {
    }

    private void turnbutton2off()
    {
        mbStatuskey2 = false;
        buttonItemB1.Image=AlertStyle.StatusOffImage;
        SuperTooltipService.SetSuperTooltip(buttonItemB1, new SuperTooltipInfo("","","" ,null ,null,( eTooltipColor ) 17) ) ;
        updatestatus();
    }

    private void closebutton_Click(object sender, EventArgs e)
    {
        CloseDialog();
    }
                                                                                        
    protected override void CloseDialog()
    {
        try
        {
            savestate();
            updatestatus();
            openfiles?.Close();
            openini?.Close();
            openlog?.Close();
            opensstimelog?.Close();
            
            openfiles=null;
            openini=null;
            openlog=null;
            opensstimelog=null;
            base.CloseDialog();                
        }
        catch 
        {                                
        }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        try
        {
            openfiles?.Close();
            openini?.Close();
            openlog?.Close();
            opensstimelog?.Close();
            
            openfiles=null;
            openini=null;
            openlog=null;
            opensstimelog=null;
        }
        catch 
        {                                
        }
    }
            
    private void MetroButton2_Click(object sender, EventArgs e)
    {
        if (mnCurrentStringIndex<mcoTipGroup.Items.Count-1)
            {
                mnCurrentStringIndex++;
                showcurrent();
                return;
            }
        
        CloseDialog();      
    }

    private void openstimelog()
    {                                                            
        wb.ShowPrintDialog();
    }
            
    private void pb3_Click( object sender, EventArgs e )
    {
        mnCurrentStringIndex--;
        showcurrent();
    }

    private void appguideClick(object sender, EventArgs e)
    {                        
        openstimelog();                                    
    }
    
    private void appguide2Click(object sender, EventArgs e)
    {                        
        openstimelog();                                    
    }
    
    private void appguide3Click(object sender, EventArgs e)
    {                        
        showinstructions();                                    
    }
                                                    
    private void statuskey_Click(object sender, EventArgs e)
    {
        if (!mbStatuskey2)
            {
                turnbutton2on();
                return;
            }
        
        turnbutton2off();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    #endregion
    #region Private Methods
    #endregion                         
    #region Private Constants and Vars
    #endregion	
}
