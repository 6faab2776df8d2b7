using System;
using System.Reflection;
using System.Globalization;

namespace ZenviNex
{
	/// <summary>
	/// The helper class for easing up the method invocation.
	/// </summary>
	/// <remarks>
	/// All methods in this module can calls static methods too..
	/// </remarks>
	public sealed class MethodUtilities
	{
		#region Constructors
		/// <summary>
		/// Only static members are offered, so no instance can be created.
		/// </summary>
		private MethodUtilities()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Determines whether the specified constructor signature is defined for type.
		/// </summary>
		/// <param name="targetType">The type of constructor.</param>
		/// <param name="types">The argument types.</param>
		/// <returns>
		/// 	<c>true</c> if the specified constructor signature is defined for type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsConstructor(Type targetType, params Type[] types)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			// Matches public and non-public instance constructors whose parameter types match
			// exactly.
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Binder binder = null;
			// A null types array makes GetConstructor throw ArgumentNullException; pass an empty
			// array to test the constructor that takes no parameters.
			ConstructorInfo constructor = targetType.GetConstructor(flags, binder, types, null) as ConstructorInfo;
			if (constructor == null)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether the specified static constructor signature is defined for type.
		/// </summary>
		/// <param name="targetType">The type of constructor.</param>
		/// <param name="types">The argument types.</param>
		/// <returns>
		/// 	<c>true</c> if the specified static constructor signature is defined for type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsStaticConstructor(Type targetType, params Type[] types)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");		
			// A static constructor takes no parameters, so only an empty types array can match.
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			Binder binder = null;
			ConstructorInfo constructor = targetType.GetConstructor(flags, binder, types, null) as ConstructorInfo;
			if (constructor == null)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether  specified method signature is defined for the option.
		/// </summary>
		/// <param name="target">The object to test.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="types">The argument types.</param>
		/// <returns>
		/// 	<c>true</c> if the specified method signature is defined for the target object; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsMethod(object target, string methodName, params Type[] types)
		{
			if (target == null)
				throw new ArgumentNullException("target");		
			Type targetType = target.GetType();
			// InvokeMethod has no effect on lookup here; only the visibility and instance flags
			// filter methods.
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;
			Binder binder = null;
			// Looks only at the runtime type of target, not at the static type the caller holds.
			MethodInfo method = targetType.GetMethod(methodName, flags, binder, types, null) as MethodInfo;
			if (method == null)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether any method signature is defined for the <paramref name="target"/>.
		/// </summary>
		/// <param name="target">The object to test.</param>
		/// <param name="methodName">Name of the method.</param>
		/// <returns>
		/// 	<c>true</c> if any method signature is defined for the <paramref name="target"/>; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsAnyMethod(object target, string methodName)
		{
			if (target == null)
				throw new ArgumentNullException("target");		
			Type targetType = target.GetType();
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;
			// Without a signature an overloaded name throws AmbiguousMatchException rather than
			// returning true.
			MethodInfo method = targetType.GetMethod(methodName, flags) as MethodInfo;
			if (method == null)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether static method signature is defined for the type.
		/// </summary>
		/// <param name="targetType">The type to test.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="types">The argument types.</param>
		/// <returns>
		/// 	<c>true</c> if the specified static method signature is defined for type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsStaticMethod(Type targetType, string methodName, params Type[] types)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
			Binder binder = null;
			MethodInfo method = targetType.GetMethod(methodName, flags, binder, types, null) as MethodInfo;
			if (method == null)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether any method static signature is defined for the type.
		/// </summary>
		/// <param name="targetType">The type to test.</param>
		/// <param name="methodName">The method name.</param>
		/// <returns>
		/// 	<c>true</c> if any method static signature is defined for the type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsAnyStaticMethod(Type targetType, string methodName)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
			// Overloaded static names also throw AmbiguousMatchException here.
			MethodInfo method = targetType.GetMethod(methodName, flags) as MethodInfo;
			if (method == null)
				return false;
			return true;
		}

		/// <summary>
		/// Invokes the public method of the object <paramref name="target"/>.
		/// </summary>
		/// <param name="target">The target object.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="args">The args array.</param>
		/// <returns>The result of the method invocation.</returns>
		public static object InvokePublicMethod(object target, string methodName, params object[] args)
		{
			if (target == null)
				throw new ArgumentNullException("target");		
			Type targetType = target.GetType();
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
			// Only public instance methods are found; the binder picks an overload from the
			// runtime types of args.
			return targetType.InvokeMember(methodName, flags, null, target, args, CultureInfo.InvariantCulture);		
		}

		/// <summary>
		/// Invokes the private property of the object.
		/// </summary>
		/// <param name="target">The target object.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="args">The args array.</param>
		/// <returns>The result of method invocation.</returns>
		public static object InvokePrivateMethod(object target, string methodName, params object[] args)
		{
			if (target == null)
				throw new ArgumentNullException("target");		
			Type targetType = target.GetType();
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;
			// Only non-public instance methods can be called this way; a public one with the same
			// name is not found.
			return targetType.InvokeMember(methodName, flags, null, target, args, CultureInfo.InvariantCulture);		
		}

		/// <summary>
		/// Invokes the method of the object.
		/// </summary>
		/// <param name="target">The target object.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="args">The args array.</param>
		/// <returns>The result of method invocation.</returns>
		public static object InvokeMethod(object target, string methodName, params object[] args)
		{
			if (target == null)
				throw new ArgumentNullException("target");		
			Type targetType = target.GetType();
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
			// Both public and non-public instance methods can be called; overloads that differ
			// only in visibility can make the call ambiguous.
			return targetType.InvokeMember(methodName, flags, null, target, args, CultureInfo.InvariantCulture);		
		}

		/// <summary>
		/// Invokes the static method of the type.
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="args">The args array.</param>
		/// <returns>The result of the method invocation.</returns>
		public static object InvokeStaticMethod(Type targetType, string methodName, params object[] args)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");		
			BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
			// The target is null because a static method needs no instance.
			return targetType.InvokeMember(methodName, flags, null, null, args, CultureInfo.InvariantCulture);		
		}

		/// <summary>
		/// Invokes the constructor of the type.
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="args">The args array.</param>
		/// <returns>The newly instantiated object.</returns>
		public static object InvokeConstructor(Type targetType, params object[] args)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");		
			string name = null;
			// With CreateInstance the name is ignored and the binder picks the constructor that
			// matches args.
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance;
			Binder binder = null;
			object target = null;
			return targetType.InvokeMember(name, flags, binder, target, args, CultureInfo.InvariantCulture);		
		}

		/// <summary>
		/// Gets the custom attribute of the member.
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="attributeType">Type of the attribute.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="types">The args array.</param>
		/// <returns>The result of the method invocation.</returns>
		public static object GetMemberAttribute(Type targetType, Type attributeType, string methodName, params Type[] types)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");

			MemberInfo info = null;
			// A null methodName selects the constructor with the given parameter types.
			if (methodName != null)
				info = targetType.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, types, null);
			else
				info = targetType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, types, null);
			// Returns null when no member matches, not an exception.
			if (info == null)
				return null;
			// More than one attribute of that type on the member throws AmbiguousMatchException.
			return Attribute.GetCustomAttribute(info, attributeType);
		}

		/// <summary>
		/// Gets the static custom attribute of the member.
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="attributeType">Type of the attribute.</param>
		/// <param name="methodName">The method name.</param>
		/// <param name="types">The args array.</param>
		/// <returns>The result of the method invocation.</returns>
		public static object GetStaticMemberAttribute(Type targetType, Type attributeType, string methodName, params Type[] types)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");

			MemberInfo info = null;
			if (methodName != null)
				info = targetType.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, types, null);
			else
				info = targetType.GetConstructor(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
			if (info == null)
				return null;
			return Attribute.GetCustomAttribute(info, attributeType);
		}
		#endregion
	}
}
