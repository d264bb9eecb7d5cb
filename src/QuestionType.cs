/*
 * Six question kinds, numbered 0 to 5 in declared order; EQ is the default value.
 */
namespace BrareTro
{
    public enum QuestionType
    {
        EQ,
        MC,
        TF,
        Term,
        Calc,
        Unit
    }
}
