public enum Gauge
{
    Gauge0 = 0,
    Gauge1 = 1,
    Gauge2 = 2,
    Gauge3 = 3,
    Gauge4 = 4,
    Gauge5 = 5,
    Gauge6 = 6,
    Gauge7 = 7,
}
