/*
 * Carries the form added to or removed from a WindowsFormCollection to its event handlers.
 */
using System;
using System.Windows.Forms;

namespace ZenviNex
{
	public class WindowsFormEventArgs
		: EventArgs
	{
		private readonly Form form;

		public WindowsFormEventArgs (Form form)
		{
			this.form = form;
		}

		public Form Form
		{
			get
			{
				return form;
			}
		}
	}
}
