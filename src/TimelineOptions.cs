/*
 * A mutable set of timeline display settings. Every setter stores the new value and then raises
 * Changed synchronously, even when the value is the same as before, and with no handler attached
 * the setters just store. The defaults are disabled, 1000 items, a 12-hour window and 25 rows. No
 * setter checks the range of the value it is given.
 */
using System;

internal class TimelineOptions
{
    private bool isEnabled;

    private KeyGlyph mode = KeyGlyph.Normal;

    private Quadrant2 scale = Quadrant2.DisplayedInCharts;

    private int maxItems = 1000;

    private TimeSpan window = TimeSpan.FromHours(12.0);

    private int maxRows = 25;

    internal TimelineOptions()
    {
    }

    internal event OptionsChangedHandler? Changed;

    internal KeyGlyph Mode
    {
        get => mode;
        set
        {
            mode = value;
            Changed?.Invoke();
        }
    }

    internal bool IsEnabled
    {
        get => isEnabled;
        set
        {
            isEnabled = value;
            Changed?.Invoke();
        }
    }

    internal Quadrant2 Scale
    {
        get => scale;
        set
        {
            scale = value;
            Changed?.Invoke();
        }
    }

    internal int MaxItems
    {
        get => maxItems;
        set
        {
            maxItems = value;
            Changed?.Invoke();
        }
    }

    internal TimeSpan Window
    {
        get => window;
        set
        {
            window = value;
            Changed?.Invoke();
        }
    }

    internal int MaxRows
    {
        get => maxRows;
        set
        {
            maxRows = value;
            Changed?.Invoke();
        }
    }

    internal delegate void OptionsChangedHandler();
}
