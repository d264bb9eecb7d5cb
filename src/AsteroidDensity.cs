/*
 * Four asteroid density levels, numbered from None at 0 to High at 3.
 */
namespace BrareTro
{
    public enum AsteroidDensity
    {
        None,
        Low,
        Medium,
        High
    }
}
