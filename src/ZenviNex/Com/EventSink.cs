using System;
using System.Collections;
using System.Runtime.InteropServices;
using ITypeInfo = System.Runtime.InteropServices.ComTypes.ITypeInfo;
using TYPEATTR = System.Runtime.InteropServices.ComTypes.TYPEATTR;
using IMPLTYPEFLAGS = System.Runtime.InteropServices.ComTypes.IMPLTYPEFLAGS;

namespace ZenviNex.Com
{
	/// <summary>
	/// Connects the delegates that are added to the events of a wrapped COM object to that object's
	/// default source interface, each event by its name, and disconnects them again.
	/// </summary>
	internal sealed class EventSink : IDisposable
	{
		[ComImport, Guid("B196B283-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IProvideClassInfo
		{
			ITypeInfo GetClassInfo();
		}

		private readonly object _object;
		private readonly ArrayList _handlers = new ArrayList();

		/// <param name="value">The COM object.</param>
		/// <param name="type">The interface the object is wrapped in.</param>
		/// <param name="owner">The wrapper the events are added through.</param>
		public EventSink(object value, Type type, ComWrapper owner) {
			_object = value;
		}

		public void Add(string methodName, Delegate delegateValue) {
			int dispId;
			Guid iid = FindEvent(methodName, out dispId);
			ComEventsHelper.Combine(_object, iid, dispId, delegateValue);
			_handlers.Add(new object[] { iid, dispId, delegateValue });
		}

		public void Remove(string methodName, Delegate delegateValue) {
			int dispId;
			Guid iid = FindEvent(methodName, out dispId);
			ComEventsHelper.Remove(_object, iid, dispId, delegateValue);
			for (int i = 0; i < _handlers.Count; i++) {
				object[] handler = (object[])_handlers[i];
				if ((Guid)handler[0] == iid && (int)handler[1] == dispId && delegateValue.Equals(handler[2])) {
					_handlers.RemoveAt(i);
					break;
				}
			}
		}

		public void Dispose() {
			foreach (object[] handler in _handlers)
				ComEventsHelper.Remove(_object, (Guid)handler[0], (int)handler[1], (Delegate)handler[2]);
			_handlers.Clear();
		}

		/// <summary>
		/// The default source interface of the object's class and the dispatch id of the event in it.
		/// </summary>
		private Guid FindEvent(string name, out int dispId) {
			ITypeInfo classInfo = ((IProvideClassInfo)_object).GetClassInfo();
			IntPtr attr;
			classInfo.GetTypeAttr(out attr);
			short count = ((TYPEATTR)Marshal.PtrToStructure(attr, typeof(TYPEATTR))).cImplTypes;
			classInfo.ReleaseTypeAttr(attr);
			for (int i = 0; i < count; i++) {
				IMPLTYPEFLAGS flags;
				classInfo.GetImplTypeFlags(i, out flags);
				if ((flags & (IMPLTYPEFLAGS.IMPLTYPEFLAG_FSOURCE | IMPLTYPEFLAGS.IMPLTYPEFLAG_FDEFAULT)) !=
					(IMPLTYPEFLAGS.IMPLTYPEFLAG_FSOURCE | IMPLTYPEFLAGS.IMPLTYPEFLAG_FDEFAULT))
					continue;
				int href;
				ITypeInfo source;
				classInfo.GetRefTypeOfImplType(i, out href);
				classInfo.GetRefTypeInfo(href, out source);
				int[] ids = new int[1];
				source.GetIDsOfNames(new string[] { name }, 1, ids);
				dispId = ids[0];
				source.GetTypeAttr(out attr);
				Guid iid = ((TYPEATTR)Marshal.PtrToStructure(attr, typeof(TYPEATTR))).guid;
				source.ReleaseTypeAttr(attr);
				return iid;
			}
			throw new ArgumentException("The COM class has no event source", "methodName");
		}
	}
}
