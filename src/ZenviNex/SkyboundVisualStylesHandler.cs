/*
 * Creates a visual style context when constructed and releases it on disposal. UpdateControls
 * walks a control tree and sets FlatStyle.Standard on each control whose FlatStyle property
 * PropertyUtilities reports as readable.
 */
using System;
using System.Windows.Forms;
using Skybound.VisualStyles;

namespace ZenviNex
{
    /// <summary>
    /// Attempt to update the visual styles of a <see cref="Control" /> and its child controls using the Skybound.VisualStyles.dll (http://www.codeproject.com/cs/miscctrl/visualstyles.asp)
    /// </summary>
    public class SkyboundVisualStylesHandler : IVisualStylesHandler, IDisposable
    {
        private Boolean _isDisposed;
        private readonly VisualStyleContext _visualStylesContext;

        internal SkyboundVisualStylesHandler()
        {
            _visualStylesContext = VisualStyleContext.Create();
        }

        ~SkyboundVisualStylesHandler()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. The context is disposed only through an
        /// explicit Dispose, not from the finalizer.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _visualStylesContext.Dispose();
                }

                _isDisposed = true;
            }
        }

        #endregion

        public void UpdateControls(Control parent)
        {
            if (parent == null)
                return;

            // Recurses depth first into each child, so controls nested inside containers are
            // updated as well. A null parent ends that branch of the walk.
            foreach(Control control in parent.Controls)
            {
                if (PropertyUtilities.IsReadable(control, "FlatStyle"))
                    PropertyUtilities.SetProperty(control, "FlatStyle", FlatStyle.Standard);

                UpdateControls(control);
            }
        }
    }
}
