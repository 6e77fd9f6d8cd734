internal enum Grade2
{
    Grade0 = 0,
    Grade1 = 1,
    Grade22 = 2,
    Grade4 = 4,
    Grade7 = 7,
}
