// Stand-in for Skybound.VisualStyles, which SkyboundVisualStylesHandler uses to turn on the
// Windows XP visual styles of the common controls; not in this source. Outside Windows there is no
// activation context to enter: Create gives a context that holds nothing and Dispose leaves it.
using System;

namespace Skybound.VisualStyles
{
    public sealed class VisualStyleContext : IDisposable
    {
        private VisualStyleContext()
        {
        }

        public static VisualStyleContext Create()
        {
            return new VisualStyleContext();
        }

        public void Dispose()
        {
        }
    }
}
