/// <summary>The pages <see cref="BrandingText"/> shows, named by the status they answer.</summary>
public enum HttpStatus
{
    ResetContent = 205,
    BadRequest = 400,
    LengthRequired = 411,
    PreconditionFailed = 412,
    HelpPage = 600,
}
