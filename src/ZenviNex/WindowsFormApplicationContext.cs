/*
 * Keeps the message loop running until all tracked forms are gone, instead of ending it when the
 * main form closes. Adding a form to Forms hooks its HandleDestroyed event; a destroyed form
 * leaves the collection, and the thread exits once none remain.
 */
using System;
using System.Windows.Forms;

namespace ZenviNex
{
	public class WindowsFormApplicationContext
		: ApplicationContext
	{
		#region Fields

		private WindowsFormCollection forms;

		#endregion

		#region Constructors

		public WindowsFormApplicationContext ()
		{
		}

		/// <summary>
		/// Reading Forms creates and hooks the collection first, so the main form gets its
		/// HandleDestroyed handler.
		/// </summary>
		public WindowsFormApplicationContext (Form mainForm)
			: base (mainForm)
		{
			Forms.Add (mainForm);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Closes forms from last to first and stops at the first form that is still undisposed
		/// after Close, returning false; forms closed before that stay closed. Walking backward
		/// keeps lower indices valid when a closing form removes itself; with three forms it visits
		/// indexes 2, 1, 0. An empty or never-created collection returns true.
		/// </summary>
		public bool CloseAllForms ()
		{
			if (forms != null)
			{
				int i = forms.Count;
				while (i > 0)
				{
					Form form = forms[--i];
					if (!form.IsDisposed)
					{
						form.Close ();
						if (!form.IsDisposed)
							return false;
					}
				}
			}

			return true;
		}

		internal void AttachToForms (WindowsFormCollection forms)
		{
			forms.AddItem += new WindowsFormCollection.WindowsFormCollectionEventHandler (OnAddForm);
			forms.RemoveItem += new WindowsFormCollection.WindowsFormCollectionEventHandler (OnRemoveForm);
		}

		internal void DetachFromForms (WindowsFormCollection forms)
		{
			forms.AddItem -= new WindowsFormCollection.WindowsFormCollectionEventHandler (OnAddForm);
			forms.RemoveItem -= new WindowsFormCollection.WindowsFormCollectionEventHandler (OnRemoveForm);
		}

		protected override void Dispose (bool disposing)
		{
			// Clear raises RemoveItem for each form, which unhooks its HandleDestroyed handler, so
			// it has to run before this context detaches from the collection's events.
			if (disposing && forms != null)
			{
				forms.Clear ();
				DetachFromForms (forms);

				forms = null;
			}

			base.Dispose (disposing);
		}

		protected override void OnMainFormClosed (object sender, EventArgs e)
		{
			// Disable base behavior. We want to close the application only
			// if all forms has been closed.
		}

		private void OnFormHandleDestroyed (object sender, EventArgs e)
		{
			// If the form is only recreating, its handle
			// might be currently 0.

			Form form = (Form) sender;
			if (form.RecreatingHandle)
				return;

			Forms.Remove (form);
			if (Forms.Count == 0)
			{
				// Shutdown the application

				ExitThread ();
            }
            else
            {
                // The first remaining form becomes MainForm when the destroyed form was the main
                // one.
                if (form == this.MainForm)
                    this.MainForm = this.Forms[0];
            }
        }

		private void OnAddForm (object sender, WindowsFormEventArgs e)
		{
			Form form = e.Form;
			form.HandleDestroyed += new System.EventHandler (OnFormHandleDestroyed);
		}

		private void OnRemoveForm (object sender, WindowsFormEventArgs e)
		{
			Form form = e.Form;
			form.HandleDestroyed -= new System.EventHandler (OnFormHandleDestroyed);
		}

		#endregion

		#region Properties

		public WindowsFormCollection Forms
		{
			get
			{
				if (forms == null)
				{
					forms = new WindowsFormCollection ();
					AttachToForms (forms);
				}

				return forms;
			}
		}

		#endregion
	}
}
