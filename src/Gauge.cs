/// <summary>
/// Eight values from 0 to 7 in order; Select is zero, so default(Gauge) is Select.
/// </summary>
public enum Gauge
{
    Select = 0,
    Insert = 1,
    Update = 2,
    Delete = 3,
    Gauge4 = 4,
    Gauge5 = 5,
    Gauge6 = 6,
    Gauge7 = 7,
}
