namespace BrareTro
{
    /// <summary>
    /// A pickup floating in the arena; shots pass through it.
    /// </summary>
    public class PowerUp : GameplayObject
    {
    }
}
