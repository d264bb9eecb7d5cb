namespace BrareTro
{
    /// <summary>
    /// The shooter's arena. The gameplay screens only hold a field of this type.
    /// </summary>
    public class RumbleWorld
    {
    }
}
