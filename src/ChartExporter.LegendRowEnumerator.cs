/*
 * Produces the legend's stack layouts through an enumerator object: EnumerateStackLayouts stores
 * the owning legend and its arguments in a LegendRowEnumerator and returns it, and that enumerator
 * holds a series enumerator that its Dispose releases before it resets its own state.
 */
using System;
using System.Collections.Generic;
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView.Drawing.Layouts;
using LiveChartsCore.SkiaSharpView.Painting;
#nullable disable

  internal abstract partial class ChartExporter
  {
    public sealed partial class CustomLegend
    {
      private IEnumerable<StackLayout> EnumerateStackLayouts(Chart chart, SolidColorPaint labelPaint, double labelTextSize, bool reverseOrder)
      {
        // -2 is the same state Dispose sets at its end, so a new enumerator and a disposed one
        // start from the same value.
        LegendRowEnumerator enumerator = new LegendRowEnumerator(-2);
        enumerator.owner = this;
        enumerator.chartSource = chart;
        enumerator.labelPaintSource = labelPaint;
        enumerator.labelTextSizeSource = labelTextSize;
        enumerator.reverseOrderSource = reverseOrder;
        return enumerator;
      }

      internal sealed partial class LegendRowEnumerator
      {
        private int state;
        private StackLayout currentLayout;
        private readonly int ownerThreadId;
        public CustomLegend owner;
        private Chart chart;
        public Chart chartSource;
        private SolidColorPaint labelPaint;
        public SolidColorPaint labelPaintSource;
        private double labelTextSize;
        public double labelTextSizeSource;
        private bool reverseOrder;
        public bool reverseOrderSource;
        private IEnumerator<ISeries> seriesEnumerator;

        public LegendRowEnumerator(int state)
        {
          this.state = state;
          this.ownerThreadId = Environment.CurrentManagedThreadId;
        }

        void IDisposable.Dispose()
        {
          switch (this.state)
          {
            // DisposeEnumerator runs only in states -3 and 1; every other state goes straight to
            // the reset below.
            case -3:
            case 1:
              try
              {
              }
              finally
              {
                this.DisposeEnumerator();
              }
              break;
          }
          // This reset runs for every state, so a second Dispose after state -2 only clears these
          // two fields again.
          this.seriesEnumerator = null;
          this.state = -2;
        }
      }
    }
  }
