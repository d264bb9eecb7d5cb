/*
 * Four wall styles, None at 0 through Three at 3, so each named count equals its numeric value.
 */
namespace BrareTro
{
    public enum WallStyle
    {
        None,
        One,
        Two,
        Three
    }
}
