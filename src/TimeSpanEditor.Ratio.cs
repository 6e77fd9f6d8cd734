internal partial class TimeSpanEditor
{
	/// <summary>The zoom ratio that shows this span: the default viewport over the span (TimeViewport.ZoomByRatio).</summary>
	internal double Ratio => GetSpan().TotalSeconds > 0 ? AppSettings2.AppSettings.DefaultViewportSeconds / GetSpan().TotalSeconds : 1.0;
}
