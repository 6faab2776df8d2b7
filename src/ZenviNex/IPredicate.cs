/*
 * Contract for a yes-or-no test evaluated against one object input.
 */
namespace ZenviNex
{
    public interface IPredicate
    {
        bool Evaluate(object input);
    }
}
