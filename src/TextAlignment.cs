namespace BrareTro
{
    /// <summary>
    /// Where text stands against its x position; the value is the justify factor Font takes.
    /// </summary>
    public enum TextAlignment
    {
        Left
    }
}
