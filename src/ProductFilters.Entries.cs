using System.Collections.Generic;
using System.Linq;

public partial class ProductFilters
{
    /// <summary>The cycles the edition leaves out.</summary>
    public IEnumerable<Cycle2> Entries => IsLegacy ? Enumerable.Empty<Cycle2>() : Cycle2.Registry.Values.Where(c => !c.IsFixed);
}
