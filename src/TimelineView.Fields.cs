using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.TimeLine;

internal partial class TimelineView
{
	private IContainer components;
	private TimelineControl timeline;
	private TimeLinePrintDocument printDocument;
	private ImageList imageList;
	private Point contextLocation;
}
