public enum EGameState
{
    RUNNING,
    FROZEN
}
