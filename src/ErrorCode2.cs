/// <summary>
/// Error codes grouped by thousands band: 20001–20005, 30001–30004, 40001–40004, 50001–50002, plus
/// Unknown 0 and Cancelled 1.
/// </summary>
public enum ErrorCode2 : int
{
    Unknown = 0,
    [Message("")]
    Cancelled = 1,
    [Message("")]
    InvalidArgument = 20001,
    [Message("")]
    Unauthorized = 20002,
    [Message("")]
    Forbidden = 20003,
    [Message("")]
    NotFound = 20004,
    [Message("")]
    Conflict = 20005,
    [Message("")]
    ServerError = 30001,
    [Message("")]
    BadGateway = 30002,
    [Message("")]
    Unavailable = 30003,
    [Message("")]
    Timeout = 30004,
    [Message("")]
    Rejected = 40001,
    [Message("")]
    Expired = 40002,
    /// <summary>
    /// These two codes carry no Message attribute, unlike their neighbours in the 40000 band.
    /// </summary>
    ActivationRequired = 40003,
    RegistrationRequired = 40004,
    [Message("")]
    Unsupported = 50001,
    [Message("")]
    Corrupted = 50002,
}
