using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.TimeLine;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

internal partial class TimelineView
{
	private IContainer components;
	private TimelineControl timeline;
	private TimeLinePrintDocument printDocument;
	private ImageList imageList;
	private Point contextLocation;
	private static SaveFileDialog saveFileDialog;
	private TimescaleTiers timescaleTiers;
	private bool isInitialized;
	private bool isLoading2;
	private readonly List<MeasurementCell> measurementCells = new List<MeasurementCell>();
	private TrackedValue<ChartHost2<int>> tipThrottle;
	private TrackedValue<TimeLineItem> hoverTracker;

	internal TimelineView(SeriesCollection session, Size? size = null)
		: base(session, Grade2.Standard, size)
	{
		isLoading2 = true;
		InitializeComponent();
		timeline.MouseMove += OnTimelineMouseMove;
		Load += OnInitialLoad;
		FlushPending();
		isLoading2 = false;
	}
}
