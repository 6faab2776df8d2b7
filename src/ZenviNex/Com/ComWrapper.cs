using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace ZenviNex.Com
{
	/// <summary>
	/// The ComWrapper class implements a RealProxy class that can be
	/// retrieved to wrap COM objects with .NET proxies. Once a value is wrapped with
	/// this class and marked it as transparent proxy using the
	/// transparent proxy, all calls to the
	/// object will transparently be handled by ComWrapper and passed
	/// to the proper object. Using this class one can transparently
	/// use objects from COM in .NET.
	/// Instances of this class are created using the CreateInstance and 
	/// Wrap methods.
	/// </summary>
	public sealed class ComWrapper : RealProxy, IDisposable 
	{
		private object _object;
		private readonly Type _clsType;
		private readonly Type _ifcType;
		private EventSink _sink;

		/// <summary>
		/// _clsType is the runtime type of the wrapped object, and every late-bound InvokeMember
		/// call binds against it; _ifcType is only the interface the proxy presents to callers.
		/// </summary>
		private ComWrapper(object value, Type type) : base(type) {	
			_object  = value;
			_clsType = value.GetType();
			_ifcType = type;
		}

		/// <summary>
		/// Creates a instance of the COM object that is described by the specified
		/// interface type. The method activates the COM object based on the value
		/// of the ComProgIdAttribute applied on the interface type.
		/// This method returns a transparent proxy valued object that implements
		/// the specified interface and acts on the instance of the COM object.
		/// </summary>
		/// <param name="type">The interface type for which the instance should be created</param>
		/// <returns>A transparent proxy object instance of the interface type</returns>
		public static object CreateInstance(Type type) {
			if (type == null)
				throw new ArgumentNullException("type");
			// Only the interface check is made here; whether the COM class really implements that
			// interface shows up only when a member is called.
			if (!type.IsInterface)
				throw new ArgumentException("Type must implement IUnknown", "type");
			
			ComProgIdAttribute attr = ComProgIdAttribute.GetAttribute(type);
			if (attr == null || attr.Value == null || attr.Value.Length == 0)
				throw new ArgumentException("Unable to determine COM ProgID from ComVisibleAttribute", "type");

			// Let Activator wrap the exception correctly if its not there
			Type t = Type.GetTypeFromProgID(attr.Value, true);

			object o = Activator.CreateInstance(t);
			if (o == null)
				throw new TypeLoadException(string.Format("Unable to create instance of ProgID '{0}'", attr.Value));
			
			ComWrapper wrapper = new ComWrapper(o, type);
			return wrapper.GetTransparentProxy();
		}

		/// <summary>
		/// Creates a transparent proxy for the given COM object using the
		/// specified interface type for which the proxy should implement
		/// </summary>
		/// <param name="value">The COM object instance to be wrapped</param>
		/// <param name="type">The interface type for which the proxy should be generated</param>
		/// <returns>A transparent proxy object instance for the specified interface</returns>
		public static object Wrap(object value, Type type) {
			if (value == null)
				throw new ArgumentNullException("value");
			if (type == null)
				throw new ArgumentNullException("type");
			// No ProgID lookup or interface check is made here; the value is wrapped as it is
			// given.
			ComWrapper wrapper = new ComWrapper(value, type);
			return wrapper.GetTransparentProxy();
		}

		/// <summary>
		/// The finalizer still releases the COM object but leaves the event sink alone, because
		/// that managed object may already have been finalized.
		/// </summary>
		~ComWrapper() {
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing) {
			if (disposing) {
				if (_sink != null) {
					_sink.Dispose();
					_sink = null;
				}
			}

			if (_object != null) {
				// Looping until the count reaches zero drops every reference this runtime callable
				// wrapper holds, so the COM object is freed now rather than at finalization. Any
				// other managed reference to the same object can no longer be used afterwards.
				if (System.Runtime.InteropServices.Marshal.IsComObject(_object))
					while (System.Runtime.InteropServices.Marshal.ReleaseComObject(_object) > 0)
					{}
				_object = null;
			}
		}

		public override string ToString() {
			return _ifcType.FullName;
		}

		public override int GetHashCode() {
			return _object.GetHashCode();
		}

		public override bool Equals(object obj) {
			// Two proxies are equal when they wrap the same COM object reference, even if they
			// present different interfaces.
			if (obj != null && System.Runtime.Remoting.RemotingServices.IsTransparentProxy(obj)) {
				ComWrapper d = System.Runtime.Remoting.RemotingServices.GetRealProxy(obj) as ComWrapper;
				if (d != null)
					return _object == d._object;
			}
			return base.Equals (obj);
		}
		
		private static Type UnReference(Type t) {
			if (t == null)
				throw new ArgumentNullException("type");
			if (t.IsByRef) {
				// ok, if its a ref parameter then its name ends in '&'
				// strip it before fetching type.
				string fullName = t.FullName;
				// A by-ref type name ends in '&', so "System.Int32&" becomes "System.Int32". The
				// plain type is looked up in the same assembly, and the lookup throws if it is not
				// found.
				fullName = fullName.Substring(0, fullName.Length - 1);
				t = t.Assembly.GetType(fullName, true);
			}
			return t;
		}

		private void CreateEvent(string methodName, Delegate delegateValue) {
			if (methodName == null || methodName.Length == 0)
				throw new ArgumentNullException("methodName");
			if (delegateValue == null)
				throw new ArgumentNullException("delegateValue");

			// The sink is created on the first subscription and then shared by all events of this
			// wrapper.
			lock (this) {
				if (_sink == null)
					_sink = new EventSink(_object, _ifcType, this);
				_sink.Add(methodName, delegateValue);
			}
		}

		private void RemoveEvent(string methodName, Delegate delegateValue) {
			if (methodName == null || methodName.Length == 0)
				throw new ArgumentNullException("methodName");
			if (delegateValue == null)
				throw new ArgumentNullException("delegateValue");

			lock (this) {
				// Removing a handler when nothing was ever subscribed does nothing.
				if (_sink != null)
					_sink.Remove(methodName, delegateValue);
			}
		}

		[System.Security.Permissions.SecurityPermission(
			 System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
		public override IMessage Invoke(IMessage msg) {
			IMethodCallMessage callMessage = msg as IMethodCallMessage;
			if (callMessage == null)
				return null;
			System.Reflection.MethodInfo mi = callMessage.MethodBase as System.Reflection.MethodInfo;
			if (mi == null)
				return null;

			object returnValue = null;				// Function's return value
			object[] outArgs = null;				// [out] parameters
			int outArgsCount = 0;

			#region Do method invocation
			string methodName = mi.Name;
			Type returnType = mi.ReturnType;
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.InvokeMethod;
			int argCount = callMessage.ArgCount;
			
			// These object members are answered by the wrapper itself and never reach the COM
			// object.
			if (methodName == "Dispose" && argCount == 0 && typeof(void) == returnType) {
				this.Dispose();
			}
			else if (methodName == "ToString" && argCount == 0 && typeof(string) == returnType) {
				returnValue = this.ToString();
			}
			else if (methodName == "GetType" && argCount == 0 && typeof(Type) == returnType) {
				// GetType reports the interface type, not the COM class type.
				returnValue = _ifcType;
			}
			else if (methodName == "GetHashCode" && argCount == 0 && typeof(int) == returnType) {
				returnValue = this.GetHashCode();
			}
			else if (methodName == "Equals" && argCount == 1 && typeof(bool) == returnType) {
				returnValue = this.Equals(callMessage.Args[0]);
			}
			else if (argCount == 1 && typeof(void) == returnType && 
				      (methodName.StartsWith("add_") || methodName.StartsWith("remove_"))) {
				// ismultiCastAdd is true for "remove_" calls. Stripping 7 or 4 characters leaves
				// the bare event name, so "remove_Click" becomes "Click".
				bool ismultiCastAdd = methodName.StartsWith("remove_");
				methodName = methodName.Substring(ismultiCastAdd ? 7 : 4); // strip add_ & remove_
				Delegate d = callMessage.InArgs[0] as Delegate;
				// Errors go back inside the return message so that the proxy rethrows them to the
				// caller.
				if (d == null)
					return new ReturnMessage(new ArgumentNullException("delegateValue"), callMessage);

				try {
					if (ismultiCastAdd) 	RemoveEvent(methodName, d);
					else					CreateEvent(methodName, d);
				}
				catch (Exception e) {
					return new ReturnMessage(e, callMessage);
				}
			}
			else {
				object myObj = _object;
				Type myType = _clsType;
				object[] args;
				System.Reflection.ParameterModifier[] modifiers = null;
				System.Reflection.ParameterInfo[] paramInfos = null;

				// For a property get, InArgs holds only the index arguments, if there are any.
				if (methodName.StartsWith("get_")) {							// Property Get
					methodName = methodName.Substring(4);	// Strip 'get_'
					flags = System.Reflection.BindingFlags.GetProperty;
					args = callMessage.InArgs;
				}
				else if (methodName.StartsWith("set_")) {							// Property Set
					methodName = methodName.Substring(4);	// Strip 'set_'
					flags = System.Reflection.BindingFlags.SetProperty;
					args = callMessage.InArgs;
				}
				else {
					args = callMessage.Args;

					// If the invoked parameter wasn't specified as out
					// or ref, it will not be marshalled back. Even if
					// we say ParameterModifier[0] = true, the Invoke
					// method will not look at it preventing us from
					// getting the value back. However, we can't specify
					// this ourselves, we have to calculate from the
					// target method whether each parameter is out or ref.
					// To see if item n is by reference, we use paramsInfo[n].IsOut or
					// its type is by-ref.
					if (args != null && args.Length > 0) {
						// A single ParameterModifier covers all arguments. Only the slots it marks
						// are copied back after a COM call, so each out or ref parameter must be
						// marked here.
						modifiers = new System.Reflection.ParameterModifier[1];
						modifiers[0] = new System.Reflection.ParameterModifier(args.Length);
						paramInfos = mi.GetParameters();
						for (int i = 0; i < paramInfos.Length; i++) {
							System.Reflection.ParameterInfo pi = paramInfos[i];
							if ((pi.IsOut || pi.ParameterType.IsByRef)) {
								modifiers[0][i] = true;
								++outArgsCount;
							}
						}
						// Without any by-ref parameter the modifiers are dropped, and the
						// copy-back below is skipped.
						if (outArgsCount == 0)
							modifiers = null;
					}
				}

				ComWrapper[] parameters;
				if (args == null || args.Length == 0) {
					parameters = null;
				}
				else {
					parameters = new ComWrapper[args.Length];
					for (int i = 0; i < args.Length; i++) {
						// Proxied arguments are replaced by their raw COM object. The wrapper is
						// kept so that the same proxy can be handed back if the call leaves the
						// object unchanged.
						if (args[i] != null && System.Runtime.Remoting.RemotingServices.IsTransparentProxy(args[i])) {
							ComWrapper c = System.Runtime.Remoting.RemotingServices.GetRealProxy(args[i]) as ComWrapper;
							if (c != null) {
								parameters[i] = c;
								args[i] = c._object;
							}
						}
						else if (outArgsCount != 0 && modifiers[0][i]) {
							Type actualType = UnReference(paramInfos[i].ParameterType);
							if (actualType.IsInterface) {
								if (args[i] == null) {
									// A null interface slot is passed as a null IDispatch so that
									// COM receives a typed by-ref slot it can fill.
									args[i] = new System.Runtime.InteropServices.DispatchWrapper(null);
								}
							}
							else if (typeof(decimal) == actualType) {
								// CurrencyWrapper makes the decimal travel as a COM currency
								// value.
								args[i] = new System.Runtime.InteropServices.CurrencyWrapper(args[i]);
							}
						}
					}
				}

				try {
					// Property and method calls both go through late binding on the COM class
					// type.
					returnValue = myType.InvokeMember(methodName, flags, null, myObj, args, modifiers, 
						null, null);
				}
				catch (System.Reflection.TargetInvocationException e) {
					// Rethrow just the inner exception, not the TargetInvocation
					return new ReturnMessage(e.InnerException, callMessage);
				}
				catch (Exception e) {
					// Any other failure, including a binding failure, goes back to the caller
					// unchanged.
					return new ReturnMessage(e, callMessage);
				}

				if (returnValue != null) {
					if (returnType.IsInterface) {
						if (System.Runtime.InteropServices.Marshal.IsComObject(returnValue)) {
							// COM objects returned for interface-typed members are wrapped again,
							// so callers only ever see proxies.
							returnValue = ComWrapper.Wrap(returnValue, returnType);
						}
						else if ("GetEnumerator" == methodName && 
								  argCount == 0 &&
								  typeof(System.Collections.IEnumerator) == returnType) {
							System.Collections.IEnumerator enumerator = returnValue as System.Collections.IEnumerator;
							if (enumerator != null) {
								// The item type is taken from the Item accessor of the wrapped
								// collection interface. The enumerator is wrapped only if that
								// returns an interface.
								System.Reflection.MethodInfo get_current = null;
								foreach (System.Reflection.MethodInfo m in _ifcType.GetMethods()) {
									if (m.Name == "get_Item" || m.Name == "Item") {
										get_current = m;
										break;
									}
								}
								if (get_current != null && get_current.ReturnType.IsInterface) {
									returnValue = new ComEnumerator(enumerator, get_current.ReturnType);
								}
							}
						}
					}
					else if (returnType.IsEnum) {
						// COM hands enums back as integers. A returned 3 becomes the string "3",
						// which Enum.Parse accepts even when no member has that value.
						returnValue = Enum.Parse(returnType, returnValue.ToString());
					}
				}

				if (outArgsCount != 0) {	// deal with [out] and [ref]
					// The array holds one slot per argument, and slots for parameters that are not
					// by-ref stay null.
					outArgs = new object[args.Length];
					for (int i = 0; i < paramInfos.Length; i++) {
						if (modifiers[0][i]) {
							object paramObj = args[i];
							
							if (paramObj != null) {
								System.Reflection.ParameterInfo info = paramInfos[i];
								ComWrapper c = null;

								// paramObj could be a ComWrapper since its [out]/[ref]
								// so no constructor conversions
								Type actualType = UnReference(info.ParameterType);
								if (typeof(decimal) == actualType) {
									// paramObj could be a CurrencyWrapper since it'a [out]/[ref]
									System.Runtime.InteropServices.CurrencyWrapper cw = paramObj as System.Runtime.InteropServices.CurrencyWrapper;
									// Values that went out wrapped come back wrapped and must be
									// unwrapped for the caller.
									if (cw != null)
										paramObj = cw.WrappedObject;
								}
								else if (actualType.IsEnum) {
									paramObj = Enum.Parse(actualType, paramObj.ToString());
								}
								else if (actualType.IsInterface && System.Runtime.InteropServices.Marshal.IsComObject(paramObj)) {
									c = parameters[i];
									// If the call replaced the object, the old wrapper is disposed
									// and a new one is built. Otherwise the caller gets back the
									// proxy it passed in.
									if (c != null && c._object != paramObj) {
										c.Dispose();
										c = null;
									}
									if (c == null) {
										c = new ComWrapper(paramObj, actualType);
									}
									paramObj = c.GetTransparentProxy();
							
								}
								outArgs[i] = paramObj;
							}
						}
					}
				}
			}
			#endregion

			// The logical call context is passed back to the caller with the result.
			return new ReturnMessage(returnValue, outArgs, outArgsCount, callMessage.LogicalCallContext, callMessage);
		}
	}
}
