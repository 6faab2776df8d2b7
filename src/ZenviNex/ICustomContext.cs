/*
 * Dictionary-style collection contract that also raises a Changed event for subscribers.
 */
using System.Collections;

namespace ZenviNex
{
    public interface ICustomContext : ICollection, IDictionary, IEnumerable
    {
        event ChangedEventHandler Changed;
    }
}
