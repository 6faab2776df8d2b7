using System;
using System.Reflection;

namespace ZenviNex
{
	/// <summary>
	/// The helper class for attaching handlers to events given by name.
	/// </summary>
	/// <remarks>
	/// An event the object lacks is skipped, so callers can wire events that only some framework
	/// versions have.
	/// </remarks>
	public sealed class EventUtilities
	{
		#region Constructors
		/// <summary>
		/// Only static members are offered, so no instance can be created.
		/// </summary>
		private EventUtilities()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds the handler to the named event of the target.
		/// </summary>
		public static void AddEventHandler(object target, string eventName, Delegate handler)
		{
			EventInfo info = FindEvent(target, eventName);
			if (info != null)
				info.AddEventHandler(target, handler);
		}

		/// <summary>
		/// Removes the handler from the named event of the target.
		/// </summary>
		public static void RemoveEventHandler(object target, string eventName, Delegate handler)
		{
			EventInfo info = FindEvent(target, eventName);
			if (info != null)
				info.RemoveEventHandler(target, handler);
		}
		#endregion

		#region Private Methods
		private static EventInfo FindEvent(object target, string eventName)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			return target.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance);
		}
		#endregion
	}
}
