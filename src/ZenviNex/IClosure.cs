/*
 * Contract for an action run on one object input, returning nothing.
 */
namespace ZenviNex
{
    public interface IClosure
    {
        void Execute(object input);
    }
}
