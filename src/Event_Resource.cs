/// <summary>
/// The analytics events about the player's resources.
/// </summary>
public enum Event_Resource
{
    Resource_Point
}
