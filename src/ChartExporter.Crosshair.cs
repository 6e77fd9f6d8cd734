using System;

using SkiaSharp;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;


internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
{
    /// <summary>
    /// Performs actions related to the crosshair after creating the chart axes.
    /// </summary>
    /// <param name="axis">Axis.</param>
    private void ApplyCrosshairStyle(Axis axis)
    {
        // Determine whether to specify a color for the crosshair label according to the system light and dark colors
        LvcColor? fcTemp;

        if (Session.Theme.IsDarkMode)
        {
            fcTemp = SKColors.White.AsLvcColor();
            axis.CrosshairLabelsPaint = new SolidColorPaint(SKColors.Black, 2)
            {
                SKFontStyle = SKFontStyle.Bold,
                FontFamily = SKTypeface.Default?.FamilyName,
                ZIndex = 5000
            };

            // Dash pattern of 1 drawn, 3 blank gives a dotted line.
            axis.CrosshairPaint = new SolidColorPaint(SKColors.Black, 1)
            {
                PathEffect = new DashEffect(new float[] { 1, 3 })
            };

            if (axis.Orientation == AxisOrientation.X)
            {
                if (Session.Theme.IsCompactHorizontal)
                {
                    if (Session.Theme.IsMacStyle)
                    {
                        axis.CrosshairPadding = new Padding(10, 3, 10, 3);
                    }
                    else
                    {
                        axis.CrosshairPadding = new Padding(10, 2, 10, 2);
                        fcTemp = SKColors.Transparent.AsLvcColor();
                    }
                }
                else
                {
                    axis.CrosshairPadding = new Padding(10, 0, 10, 3);
                }
            }
            else if (axis.Orientation == AxisOrientation.Y)
            {
                if (Session.Theme.IsCompactVertical)
                {
                    axis.CrosshairPadding = new Padding(10, 10, 3, 10);
                }
                else
                {
                    // The 45-unit left padding on the non-compact Y axis is wider than every other
                    // inset here.
                    axis.CrosshairPadding = new Padding(45, 10, 10, 10);
                }
            }

            // In dark mode the label background is white, except compact horizontal non-Mac X
            // axes, which get a transparent background; Y axes always keep white.
            axis.CrosshairLabelsBackground = fcTemp;
            // Returning here skips the snap and clear steps below, so in dark mode snap keeps its
            // prior setting and the crosshair is not cleared.
            return;
        }

        // When it is not a dark theme color
        else
        {
            // Specify the background for the crosshair label instead of the color
            axis.CrosshairLabelsBackground = SKColors.Transparent.AsLvcColor();

            // Display the cross line in its own color
            axis.CrosshairPaint = null;

            // Hide labels
            axis.CrosshairLabelsPaint = null;
        }

        // Turn off automatic snap on axes
        axis.CrosshairSnapEnabled = false;

        // Clear the crosshair in advance until it becomes active
        axis.ClearCrosshair(chartControl.CoreChart);
    }

    /// <summary>
    /// Returns the character string that is the date and time label.
    /// </summary>
    /// <param name="date">Date.</param>
    /// <returns>Label.</returns>
    private string FormatDate(DateTime date)
    {
        return MarketFormatting.FormatDate(date, DateFormat);
    }

    /// <summary>
    /// Returns the character string that is the date and time label.
    /// </summary>
    /// <param name="curDate">Date and time.</param>
    /// <returns>Label.</returns>
    private string FormatTicks(double curDate)
    {
        // The double is taken as a tick count (100 ns units); the cast truncates any fraction, and
        // values outside the DateTime tick range make the constructor throw.
        return MarketFormatting.FormatDate(new DateTime((long)curDate), DateFormat);
    }

    /// <summary>
    /// The date time label format string used when formatting the chart.
    /// </summary>
    private string DateFormat
    {
        get
        {
            // Only when dynamic
            if (AppSettings2.AppSettings.LocFormatGraphDynamic)
            {
                // The short date-only pattern applies when the range spans at least one day or
                // there are ten or more points; sub-day ranges with fewer points keep the time
                // part.
                if (!(Session.Range.Length.TotalDays < 1) || Session.PointCount >= 10)
                {
                    // Dark mode always gets the full date and time pattern, even when dynamic
                    // formatting would shorten it.
                    if (!Session.Theme.IsDarkMode)
                    {
                        return AppSettings2.AppSettings.LocFormatDateGraph;
                    }
                }
            }

            // A normal label string
            return AppSettings2.AppSettings.LocFormatDateGraph + " " + AppSettings2.AppSettings.LocFormatTimeGraph;
        }
    }

    protected override void OnRunAlternateAction(string panelName)
    {
        // Passing false to the cursor and margin refresh is the only action taken for any panel
        // name.
        ApplyCursorAndMargin(false);
    }
}
