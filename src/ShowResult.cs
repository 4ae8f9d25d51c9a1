/// <summary>
/// Ad outcome values 0 to 2, matched by number to the ads library result.
/// </summary>
public enum ShowResult
{
    Failed = 0,
    Skipped = 1,
    Finished = 2
}
