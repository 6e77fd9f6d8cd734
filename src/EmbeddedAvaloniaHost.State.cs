/*
 * Remembers the host's last window state and bounds so callers can tell whether they changed. It
 * also exposes the hosted Avalonia control under two names.
 */
using System.Windows.Forms;

public partial class EmbeddedAvaloniaHost
{
    private ChangeTracker<FormWindowState> windowStateTracker;

    private BoundsTracker boundsTracker;

    public Avalonia.Controls.Control Value => Content;

    public Avalonia.Controls.Control HostedControl => Content;

    /// <summary>Remembers the last value it was given and tells whether a new one differs.</summary>
    private struct ChangeTracker<T>
    {
        private bool hasValue;

        private T last;

        public void Update(T value)
        {
            last = value;
            hasValue = true;
        }

        /// <summary>
        /// Returns true on the first call, or when the value differs by the default comparer. It
        /// records the value either way, so Normal then Normal gives true, then false.
        /// </summary>
        public bool HasChanged(T value)
        {
            bool changed = !hasValue || !EqualityComparer<T>.Default.Equals(last, value);
            Update(value);
            return changed;
        }
    }

    private struct BoundsTracker
    {
        private ChangeTracker<(int X, int Y, int Width, int Height)> bounds;

        /// <summary>
        /// All four bounds are compared at once as a single tuple.
        /// </summary>
        public bool HasChanged(int x, int y, int width, int height) => bounds.HasChanged((x, y, width, height));
    }
}
