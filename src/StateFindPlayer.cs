/// <summary>
/// Two states, finded and notfind, for whether the player was found.
/// </summary>
public enum StateFindPlayer
{
    finded,
    notfind
}
