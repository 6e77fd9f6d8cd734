using System.ComponentModel;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class TimeSpanEditor
{
	private bool frl;
	private IContainer frn;
	private SuperTooltip fro;
	private UltraNumericEditor frp;
	private UltraNumericEditor frq;
	private UltraNumericEditor frr;
}
