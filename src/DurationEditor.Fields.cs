using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class DurationEditor
{
	private bool fsc;
	private TimeSpan fsd;
	private IContainer fsf;
	private SuperTooltip fsg;
	private UltraNumericEditor fsh;
	private UltraNumericEditor fsi;
	private UltraNumericEditor fsj;
}
