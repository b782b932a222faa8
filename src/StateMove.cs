/// <summary>
/// Three movement states: moveLeft, moveRight and idleActive.
/// </summary>
public enum StateMove
{
    moveLeft,
    moveRight,
    idleActive
}
