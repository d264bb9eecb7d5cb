/*
 * Three font entries, numbered 0 to 2; BBTinyFont is the default value of an unset field.
 */
namespace BrareTro
{
    public enum SFName
    {
        BBTinyFont,
        BBFont,
        BBLrgFont
    }
}
