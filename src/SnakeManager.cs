/// <summary>
/// The snakes of the scene; MainSnake is the player's.
/// </summary>
public class SnakeManager : Pool<Snake, SnakeManager>
{
    public Snake MainSnake;
}
