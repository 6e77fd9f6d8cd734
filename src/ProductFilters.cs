using System;

/// <summary>What the edition leaves out: the user's own cycles, unless it grants all cycles (<see cref="ProductCatalog.BaseRule"/>).</summary>
public partial class ProductFilters
{
    readonly ProductCatalog catalog;

    public ProductFilters(ProductCatalog catalog)
    {
        this.catalog = catalog;
    }

    /// <summary>Whether the edition grants all cycles, so nothing is filtered.</summary>
    public bool IsLegacy => AccessChecker.Evaluate(catalog.BaseRule).Allowed;

    /// <summary>Views pinned by default: none.</summary>
    public int[] khb => Array.Empty<int>();
}
