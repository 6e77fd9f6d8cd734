/*
 * Applies configuration-driven styling to a chart series and does nothing when SeriesHelper yields
 * no cartesian line style. The configured Month2 value decides the path. Line, Spline and Fill
 * leave the series untouched. Every other value restyles markers: a DateTimePoint line series gets
 * an SVG marker path, colors derived from the line style's color, line thickness and marker size.
 * Any cartesian series in that branch then gets a data-label size scaled by marker and font size,
 * plus label paint and position when labels are enabled. All inputs are read from Session.Config
 * at call time.
 */
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.Painting;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler {
	/// <summary>
	/// Existing stroke and fill paints are changed in place, and only the data-label paint is newly
	/// created, so repeated calls keep updating the same paint objects.
	/// </summary>
	protected void StyleSeries(ISeries series) {
		if(!SeriesHelper.TryGetCartesianLineStyle(series, out var lineStyle)) return;
		var dataType = Session.Config.LegendPosition;
		// Line, Spline and Fill fall through to an empty break, so those values leave markers,
		// colors and data labels as they were.
		switch(dataType) {
			case Month2.Line:
			case Month2.Spline:
			case Month2.Fill:
			break;
			default:
			// Only a line series with these exact generic arguments gets marker styling; other
			// series go straight to the data-label step below.
			if(series is LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry> geometriesSeries) {
				string svgPath;
				// Each listed Month2 value picks its own marker path; values without a case, None
				// included, take the default path.
				switch(dataType) {
					case Month2.Star: svgPath = "m 13.748675,18.622255 -5.186506,0.459551 c -1.6341549,0.144798 -2.2223044,2.008949 -1.558547,3.306531 l 2.401565,4.694008 -2.079793,4.174707 c -0.697077,1.399203 0.784913,2.92879 2.076221,2.11121 l 3.89178,-2.457954 4.0527623,2.304075 c 1.360289,0.773377 2.84948,-0.721767 2.073091,-2.081207 l -2.251371,-3.947993 2.280868,-4.885072 c 0.635492,-1.360327 -0.407267,-2.578079 -1.621149,-2.470561 l -5.3715583,0.475734 -2.8502438,-4.6778544 c -0.7470124,-1.2264306 -2.5142548,-1.2033753 -3.2388128,0.039361 z"; break;
					case Month2.Triangle: svgPath = "m 49.497103,21.789336 -13.373793,0.285031 -6.946678,-12.2279112 c -2.196983,-3.8663739 -8.7326459,-3.224701 -10.284359,1.009043 l -6.446433,11.218068 -14.220437,0.405739 c -4.5255747,0.129153 -6.7704655,5.435231 -4.3212618,8.682361 l 7.70282,11.926194 -4.588579,15.317845 c -1.241102,4.144039 3.401095,7.430785 6.912092,5.254057 l 12.96488,-8.034811 13.68476,7.779754 c 3.851625,2.190687 8.349868,-1.140061 7.222644,-5.448801 L 38.000183,42.812402 48.108457,27.293786 c 2.815702,-4.322012 -0.242824,-5.479767 -3.984606,-5.469187 z"; break;
					case Month2.Circle: svgPath = "m 55.489319,34.567145 -13.444104,-6.459495 -4.781562,-13.485217 c -1.507667,-4.2499547 -8.498872,-4.2814514 -10.015352,-0.04085 l -4.7389719,13.295576 -13.5777472,6.401396 c -4.082971,1.92189 -3.973456,7.36917 0.161999,9.16014 L 21.00895,50.120645 16.22355,63.686252 c -1.44589,4.103246 2.88343,8.004992 6.703916,6.095337 L 34.36202,62.300815 47.940161,69.623788 c 3.830112,2.063553 8.196471,-1.934008 6.606768,-6.036995 L 48.594498,50.100118 54.618609,43.093<br/>111.723744 c 2.670327,-3.1059 1.186631,-7.846723 -2.155506,-8.525855 z"; break;
					case Month2.Hexagon: svgPath = "m 49.364322,16.061599 -15.412728,-0.147101 -7.849454,-7.8494535 c -1.634154,-1.63415387 -4.77336,-1.00822267 -4.77336,0.29414973 l 0,8.2349323 -11.008592,0.145098 c -1.520462,0 -2.774782,1.195829 -2.848704,2.71565 l 0.07122,15.12487 -8.2349323,0.145098 c -1.3559,0 -2.4910672,1.100879 -2.4910672,2.493064 l 0,18.314073 c 0,1.352863 1.0499615,2.493064 2.4910672,2.493064 l 8.0931391,0.143098 0.212789,11.616623 c 0,1.0803 0.818869,1.960197 1.832684,2.05101 l 15.450707,0.135114 8.087136,8.117088 c 0.888839,0.890843 2.598718,0.610619 2.598718,-0.360454 l 0,-8.151068 10.920554,-0.195144 c 1.520463,0 2.774782,-1.195828 2.848703,-2.714653 l -0.218795,-15.298741 8.260924,-0.167124 c 1.359003,0 2.4910663,-1.100876 2.4910663,-2.493063 l 0,-18.313074 c 0,-1.3588261 -1.1101122,-2.493064 -2.493066,-2.493064 l -7.882461,-0.150107 -0.131879,-11.395567 C 51.81742,17.167536 50.695332,16 49.374331,16 Z m 4.753358,17.464023 -0.119934,7.352403 8.260923,0.03003 c 1.320999,0 2.4910682,1.065831 2.4910682,2.394959 l 0,18.312074 c 0,1.347848 -1.094061,2.338984 -2.433972,2.337977 l -7.757821,0.03003 0.194831,11.947626 c 0,1.465813 -0.967657,2.419932 -2.431971,2.3951 l -11.254478,0.22008 0.135917,7.431455 c 0,1.32095 -1.153692,2.319968 -2.433972,2.308955 L 26.604838,54.018164 l -7.800417,7.780415 c -0.830838,0.819858 -2.4200095,0.625046 -2.4200095,-0.540177 l 0,-8.242921 -11.282455,-0.164122 c -1.345847,0 -2.4310744,-1.12009 -2.4310744,-2.409968 l -0.09003,-12.01699 L 0.65317152,47.609418 c -1.3974171,-0.253061 -2.5047497,-1.253197 -2.5045227,-2.618493 l 0,-18.263977 c 0,-1.362559 0.9144885,-2.454577 2.2189429,-2.510954 l 7.885156,-0.280775 0.02997,-12.199521 C 5.5722369,10.72378 6.6078161,9.6960578 7.9082047,9.6643857 L 24.320106,9.9084364 31.599549,2.4249841 c 0.924031,-0.956195 3.037982,-0.182031 3.037982,1.160918 l -0.05094,7.580554 12.270533,0.117941 c 1.316951,0 2.423245,1.029004 2.50106,2.360893 l 0.225023,13.358307 z"; break;
					case Month2.Square: svgPath = Strings.Lookup(""); break;
					case Month2.Diamond: svgPath = Strings.Lookup(""); break;
					case Month2.Cross: svgPath = Strings.Lookup(""); break;
					case Month2.Pentagon: svgPath = Strings.Lookup(""); break;
					default: svgPath = "M 32 2 A 30 30 0 0 0 32 62 A 30 30 0 0 0 32 2 z M 32 16 A 16 16 0 0 1 48 32 A 16 16 0 0 1 32 48 A 16 16 0 0 1 16 32 A 16 16 0 0 1 32 16 z"; break;
				}
				geometriesSeries.GeometrySvg = svgPath;

				// None reaches this branch because it is not one of the three skipped values. It
				// keeps the line stroke colored but makes the marker fill and marker outline
				// transparent.
				bool isTransparent = Session.Config.LegendPosition == Month2.None;
				var seriesColor = ColorExtensions.ToSkColor(lineStyle.Descriptor.Color);
				var fillColor = isTransparent ? SKColors.Transparent : seriesColor;

				float strokeThickness = Session.Config.LineThickness;

				// Paints are changed only when they are ColorPaint instances; any other paint type
				// keeps its own color and thickness.
				if(geometriesSeries.Stroke is ColorPaint gss) {
					gss.Color = seriesColor;
					gss.StrokeThickness = strokeThickness;
				}
				if(geometriesSeries.GeometryStroke is ColorPaint geometryStroke) {
					geometryStroke.Color = fillColor;
					// The marker outline is three times the line thickness, so thickness 2 gives
					// 6.
					geometryStroke.StrokeThickness = strokeThickness * 3;
				}
				if(geometriesSeries.GeometryFill is ColorPaint geometryFill) geometryFill.Color = fillColor;
				geometriesSeries.GeometrySize = Session.Config.MarkerSize;
				// With FillArea on, the area under the line uses the series color with a 0.1 alpha
				// factor; otherwise it is transparent.
				if(geometriesSeries.Fill is ColorPaint gsfg) gsfg.Color = Session.Config.FillArea ? ColorExtensions.ToSkColorWithAlpha(lineStyle.Descriptor.Color, 0.1f) : SKColors.Transparent;
			}
			// This break leaves the switch, so a non-cartesian series gets no label settings.
			if(series is not ICartesianSeries cartesianSeries) break;

			// Base 7 plus 4, scaled by marker size over 9 and font size over 10: marker 9 with
			// font 10 gives 11, and marker 18 with font 10 gives 15. The d suffixes keep the
			// divisions fractional.
			cartesianSeries.DataLabelsSize = 7 + 4 * (Session.Config.MarkerSize / 9d) * (Session.Config.LabelFontSize / 10d);

			if(Session.Config.ShowDataLabels) {
				cartesianSeries.DataLabelsPaint = new SolidColorPaint(SKColors.Black) {
					FontFamily = "Arial"
				};
				// Line series put labels at End and column series at Top with extra padding; any
				// other cartesian series keeps its current position.
				if(series is LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry>) cartesianSeries.DataLabelsPosition = DataLabelsPosition.End;
				else if(series is ColumnSeries<DateTimePoint, RoundedRectangleGeometry, LabelGeometry>) {
					cartesianSeries.DataLabelsPosition = DataLabelsPosition.Top;
					cartesianSeries.DataLabelsPadding = AnimationTypes.LabelPadding;
				}
			} else cartesianSeries.DataLabelsPaint = null;
			break;
		}
	}
}
