using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.TimeLine;

internal partial class TimelineView
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TimelineView));
		timeline = new TimelineControl();
		timeline.FormattingGroupRow += new FormattingGroupRowEventHandler(OnFormattingGroupRow);
		timeline.MouseDown += delegate(object sender, MouseEventArgs c)
		{
			if (c.Button == MouseButtons.Right)
			{
				if (timeline.HitTest(c.X, c.Y) == TimeLineArea.Grid)
				{
					contextLocation = c.Location;
					EnumerableExtensions2.ForEach(timeline.Items.Cast<TimeLineItem>(), delegate(TimeLineItem o)
					{
						o.Selected = false;
					});
					TimeLineItem clickedItem = timeline.GetItemAt(c.Location);
					if (clickedItem == null)
					{
						return;
					}
					clickedItem.Selected = true;
					RaiseSelectionChanged(new ItemTarget(GetCellAtContextLocation(), PointConverter.ToPair(timeline.PointToScreen(c.Location))));
				}
			}
			else
			{
				ShowHelp();
				if (c.Button == MouseButtons.Left && timeline.HitTest(c.X, c.Y) == TimeLineArea.Grid)
				{
					TimeLineItem timeLineItem = timeline.GetItemAt(c.Location);
					if (timeLineItem != null)
					{
						SetValue(GetScopeStamp(timeLineItem));
					}
				}
			}
		};
		printDocument = new TimeLinePrintDocument();
		imageList = new ImageList(components);
		((ISupportInitialize)timeline).BeginInit();
		SuspendLayout();
		timeline.Dock = DockStyle.Fill;
		timeline.DropDownCalendar.Name = "";
		timeline.Location = new Point(0, 0);
		timeline.Name = Strings.Lookup("Наименование организации");
		timeline.TabIndex = 0;
		timeline.Text = Strings.Lookup("Участники повіткового оповіщення");
		printDocument.TimeLine = timeline;
		imageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(Strings.Lookup("Параметри#2967"));
		ImagePlaceholders.Fill(imageList, 2);
		imageList.TransparentColor = Color.Transparent;
		imageList.Images.SetKeyName(0, Strings.Lookup("३Ҳաߦ#579"));
		imageList.Images.SetKeyName(1, Strings.Lookup("४Ҳաߦ#540"));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(timeline);
		base.Name = Strings.Lookup("Казенный пожарно-спасательный отряд ............");
		((ISupportInitialize)timeline).EndInit();
		ResumeLayout(false);
	}
}
