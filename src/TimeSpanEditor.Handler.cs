internal partial class TimeSpanEditor
{
    internal delegate void SpanChangedHandler(System.TimeSpan span);
}
