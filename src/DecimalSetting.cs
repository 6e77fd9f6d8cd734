public sealed partial class DecimalSetting : ComparableSetting<Quantity>
{
}
