using System.Collections.Generic;

public static partial class CoreUtilities
{
    extension<T>(T value) where T : IComposable
    {
        /// <summary>
        /// Whether the value holds something other than its type's default (an empty value or null), so that it is kept over a fallback.
        /// </summary>
        public bool IsAnother => !EqualityComparer<T>.Default.Equals(value, default!);
    }
}
