public partial class TooltipOptions
{
    private bool pdo;

    private bool pdp;

    private int pdq;

    private bool pdr;

    private bool pds;

    private GlobalSettings.acu pdt;
}
