using Janus.Windows.GridEX;

internal abstract partial class GridExportBase
{
    protected GridEX grid2;
    protected bool isLoading2;
}
