/*
 * Four animation states; an unassigned field of this type defaults to None, value 0.
 */
namespace BrareTro
{
    public enum Animation
    {
        None,
        Turning,
        Reversing,
        Gone
    }
}
