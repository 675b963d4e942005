/// <summary>
/// How a game ended; Fail, value 0, is the only kind.
/// </summary>
public enum EndGameType
{
    Fail,
}
