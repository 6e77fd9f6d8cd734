internal enum PriorityLevel
{
    AtFirst = 1, // inferred: the order of RelativeTimeFormatter's cases (at, before, after per setting)
    BeforeFirst = 2,
    AfterFirst = 3,
    AtSecond = 4,
    BeforeSecond = 5,
    AfterSecond = 6,
    AtThird = 7,
    BeforeThird = 8,
    AfterThird = 9,
}
