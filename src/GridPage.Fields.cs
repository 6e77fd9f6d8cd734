/*
 * Fields of the grid page: designer components, entry images, its print document, cycles, a
 * building flag and a point.
 */
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Data;
using Janus.Windows.GridEX;
using BorderStyle = Janus.Windows.GridEX.BorderStyle;

partial class GridPage
{
	/// <summary>
	/// Container for designer components.
	/// </summary>
	private System.ComponentModel.Container components;
	private ImageList entryImages;
	private GridEXPrintDocument printDocument;
	private Cycle2[] cycles;
	private bool isBuilding;
	private Point menuPoint;
}
