/*
 * Four game types; Pairs is value 0, so it is the default for unassigned fields.
 */
namespace BrareTro
{
    public enum GameType
    {
        Pairs,
        Hangman,
        Random,
        Both
    }
}
