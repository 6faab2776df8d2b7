/*
 * A typed list of Form objects that reports changes in membership: AddItem fires after a form
 * enters the list, and RemoveItem fires before a form leaves it through Remove, RemoveAt, Clear or
 * replacement by the indexer. With AutoCleanup on, a form that leaves is disposed after
 * RemoveItem. The typed Add, Insert and Remove methods skip null, while OnValidate rejects null or
 * non-Form values that reach the list another way.
 */
using System;
using System.Windows.Forms;

namespace ZenviNex
{
	public class WindowsFormCollection
		: System.Collections.CollectionBase
	{
		#region Definitions

		public delegate void WindowsFormCollectionEventHandler (object sender, WindowsFormEventArgs e);

		#endregion

		#region Fields

		private bool autoCleanup;
		private WindowsFormCollectionEventHandler onAdd;
		private WindowsFormCollectionEventHandler onRemove;

		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so instances come only from inside the assembly, such as from
		/// WindowsFormApplicationContext.Forms.
		/// </summary>
		internal WindowsFormCollection ()
		{
		}

		#endregion

		#region Methods

		#region Events

		/// <summary>
		/// The accessors lock on the collection instance while they combine or remove handlers;
		/// raising the event reads the field without that lock.
		/// </summary>
		public event WindowsFormCollectionEventHandler AddItem
		{
			[System.Runtime.CompilerServices.MethodImpl(
					System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				onAdd = (WindowsFormCollectionEventHandler)System.Delegate.Combine (onAdd, value);
			}

			[System.Runtime.CompilerServices.MethodImpl(
					 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				onAdd = (WindowsFormCollectionEventHandler)System.Delegate.Remove (onAdd, value);
			}
		}

		public event WindowsFormCollectionEventHandler RemoveItem
		{
			[System.Runtime.CompilerServices.MethodImpl(
					 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				onRemove = (WindowsFormCollectionEventHandler)System.Delegate.Combine (onRemove, value);
			}

			[System.Runtime.CompilerServices.MethodImpl(
					 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				onRemove = (WindowsFormCollectionEventHandler)System.Delegate.Remove (onRemove, value);
			}
		}

		#endregion

		#region Public Items Methods

		/// <summary>
		/// A null form is ignored here instead of reaching the exception in OnValidate.
		/// </summary>
		public void Add (Form item)
		{
			if (item != null)
				List.Add (item);
		}

		public void Insert (int index, Form item)
		{
			if (item != null)
				List.Insert (index, item);
		}

		/// <summary>
		/// A null array is ignored, and null elements are skipped by Add.
		/// </summary>
		public void AddRange (Form[] itemArray)
		{
			if (itemArray != null)
			{
				foreach (Form item in itemArray)
					Add (item);
			}
		}

		public void Remove (Form item)
		{
			if (item != null)
				List.Remove (item);
		}

		public bool Contains (Form item)
		{
			if (item != null)
				return List.Contains (item);

			return false;
		}

		public void CopyTo (Form[] itemArray, int index)
		{
			List.CopyTo (itemArray, index);
		}

		public int IndexOf (Form item)
		{
			if (item != null)
				return List.IndexOf (item);

			return -1;
		}

		#endregion

		#region Overwritten Inherited Methods

		/// <summary>
		/// CollectionBase calls this before an insert, set or remove, so the indexer setter or
		/// IList access with null throws ArgumentNullException.
		/// </summary>
		protected override void OnValidate (object value)
		{
			if (value == null)
				throw new System.ArgumentNullException ("value");

			if (!(value is Form))
				throw new System.ArgumentException ("Only items of type Form are allowed.", value.GetType ().Name);
		}

		/// <summary>
		/// Runs before the list is emptied, so each form can still be enumerated for RemoveItem and
		/// disposal.
		/// </summary>
		protected override void OnClear ()
		{
			foreach (Form item in this)
			{
				if (item != null)
				{
					if (onRemove != null)
						onRemove (this, new WindowsFormEventArgs (item));

					if (autoCleanup)
						item.Dispose ();
				}
			}
		}

		/// <summary>
		/// Runs after the form is in the list, so AddItem handlers already find it there.
		/// </summary>
		protected override void OnInsertComplete (int index, object value)
		{
			Form item = value as Form;

			if (item != null)
			{
				if (onAdd != null)
					onAdd (this, new WindowsFormEventArgs (item));
			}
		}

		/// <summary>
		/// RemoveItem is raised before disposal, so a subscriber can unhook from the form before
		/// Dispose raises the form's own events.
		/// </summary>
		protected override void OnRemove (int index, object value)
		{
			Form item = value as Form;

			if (item != null)
			{
				if (onRemove != null)
					onRemove (this, new WindowsFormEventArgs (item));

				if (autoCleanup)
					item.Dispose ();
			}
		}

		/// <summary>
		/// Replacing this[i] counts as removing the old form: setting this[0] from form a to form b
		/// raises RemoveItem for a, disposes a if AutoCleanup is on, and then OnSetComplete raises
		/// AddItem for b.
		/// </summary>
		protected override void OnSet (int index, object oldValue, object newValue)
		{
			Form item = oldValue as Form;

			if (item != null)
			{
				if (onRemove != null)
					onRemove (this, new WindowsFormEventArgs (item));

				if (autoCleanup)
					item.Dispose ();
			}
		}

		protected override void OnSetComplete (int index, object oldValue, object newValue)
		{
			Form item = newValue as Form;

			if (item != null)
			{
				if (onAdd != null)
					onAdd (this, new WindowsFormEventArgs (item));
			}
		}

		#endregion

		#endregion

		#region Properties

		public Form this[int index]
		{
			get
			{
				return (Form) List[index];
			}

			set
			{
				List[index] = (Form) value;
			}
		}

		/// <summary>
		/// Off by default; when on, forms leaving through Remove, RemoveAt, Clear or replacement
		/// are disposed.
		/// </summary>
		public bool AutoCleanup
		{
			get
			{
				return autoCleanup;
			}

			set
			{
				autoCleanup = value;
			}
		}

		#endregion
	}
}
