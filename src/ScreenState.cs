/*
 * Four screen states numbered 0 to 3; TransitionOn is the default value of an unset field.
 */
namespace BrareTro
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
}
