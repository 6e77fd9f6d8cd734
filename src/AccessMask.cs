public enum AccessMask
{
    None = 0,
    Read = 1,
    Write = 2,
    Delete = 4,
    Admin = 8,
    ReadWriteDelete = 7,
}
