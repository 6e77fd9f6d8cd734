/// <summary>
/// Three values from 0 to 2: None, Background, Replace and CopyTarget alias Copy, ResolveTarget
/// aliases Follow, and Preserve aliases CreateLink.
/// </summary>
public enum Window2
{
    Copy = 0,
    Follow = 1,
    CreateLink = 2,
    None = Copy,
    Background = Copy,
    Replace = Copy,
    CopyTarget = Copy,
    ResolveTarget = Follow,
    Preserve = CreateLink,
}
