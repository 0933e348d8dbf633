/// <summary>
/// The snake's settings.
/// </summary>
public class SnakeSetting : SingletonUnity<SnakeSetting>
{
    public int DefaultLength = 4;
}
