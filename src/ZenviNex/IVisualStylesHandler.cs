/*
 * Disposable contract with one method that takes a parent Windows Forms control to update.
 */
using System;
using System.Windows.Forms;

namespace ZenviNex
{
    public interface IVisualStylesHandler : IDisposable
    {
        void UpdateControls( Control parent );
    }
}
