internal class SeriesTag
{
    internal LinkKey Owner;
    internal bool IsActive;
    internal sbyte PrimaryState = -1;
    internal sbyte SecondaryState = -1;
}
