using System.Collections.Generic;
using System.Linq;
using System.Text;

public static partial class CollectionExtensions2
{
	// Appends the items of range to builder (a new one when null), each formatted and quoted, separated by separator;
	// null when there is no source or the range holds no item.
	static StringBuilder lar<T>(IEnumerable<T> source, StringBuilder builder, string separator, ValueProvider<T, string> formatter, IndexRange<int> range, bool quoted, string quote)
	{
		if (source == null)
			return null;
		IReadOnlyList<T> items = source as IReadOnlyList<T> ?? source.ToList();
		if (!range.TryResolve(items.Count, out int first, out int last, out _))
			return null;
		builder ??= new StringBuilder();
		separator ??= ", ";
		quote ??= "\"";
		for (int i = first; i <= last; i++)
		{
			if (i > first)
				builder.Append(separator);
			string text = formatter != null ? formatter(i, items[i]) : items[i]?.ToString();
			if (quoted)
				builder.Append(quote).Append(text).Append(quote);
			else
				builder.Append(text);
		}
		return builder;
	}
}
