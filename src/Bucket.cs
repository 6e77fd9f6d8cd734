public enum Bucket : byte
{
    Bucket0 = 0,
    [Border("", "", 'S', default)]
    Bucket1 = 1,
    [Border("", "", 'J', default)]
    Bucket2 = 2,
    [Border("", "", 'R', default)]
    Bucket3 = 3,
}
