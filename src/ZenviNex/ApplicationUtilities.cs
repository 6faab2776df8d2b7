using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZenviNex
{
	/// <summary>
	/// Represents a utility class that supports common application utilities.
	/// </summary>
	///
	public sealed class ApplicationUtilities
	{
	#region Private Constructors

		//
		// Utility classes should not have any instances.
		//

		private ApplicationUtilities() {}

	#endregion

	#region Object Creation Method

		/// <summary>
		/// Creates an object of a specified type and ctor arguments.
		/// </summary>

		public static object CreateInstance(string typeName, params object[] args)
		{
			// Type.GetType returns null for a name it cannot resolve. Names that are not
			// assembly-qualified are resolved only against the calling assembly and mscorlib.
			return MethodUtilities.InvokeConstructor(Type.GetType(typeName), args);
		}

	#endregion

	#region COM Object Creation Methods

		/// <summary>
		/// Creates a COM object of a registered type and ctor arguments
		/// known by its prog ID.
		/// </summary>

		public static object CreateInstanceFromProgId(string progId, params object[] args)
		{
			// GetTypeFromProgID returns null when the prog ID is not registered.
			return MethodUtilities.InvokeConstructor(Type.GetTypeFromProgID(progId), args);
		}

		/// <summary>
		/// Creates a COM object of a registered type and ctor arguments
		/// known by its CLSID.
		/// </summary>

		public static object CreateInstanceFromClsid(Guid clsid, params object[] args)
		{
			return MethodUtilities.InvokeConstructor(Type.GetTypeFromCLSID(clsid), args);
		}

	#endregion

	#region Enumeration Methods

		/// <summary>
		/// Gets an enumeration value for a specified type. If the type is
		/// marked with the FlagsAttribute, the returned value combines all
		/// flags; otherwise the zero value of the type is returned.
		/// Returns null if the type is not an enumeration.
		/// </summary>

		public static object GetEnumValues(Type enumType)
		{
			// Null or non-enum types fall through to a null result instead of throwing.
			if (enumType != null && enumType.IsEnum)
			{
				//
				// Even if the type is marked with FlagsAttribute, an enum value
				// might not necessary satisfy all flags. For now, all flags are
				// saved into a computed value if the type is marked so.
				//

				long value = 0;

				// Every defined member is ORed into one mask, so with values Read=1, Write=2 and
				// Exec=4 the result is 7. Composite members already combined add no new bits.
				if (enumType.IsDefined(typeof(FlagsAttribute), false))
				{
					foreach (object o in Enum.GetValues(enumType))
						value |= Convert.ToInt64(o, (IFormatProvider) NumberFormatInfo.InvariantInfo);
				}

				// Without FlagsAttribute this returns the zero value of the type, even when no
				// member is defined as zero.
				return Enum.ToObject(enumType, value);
			}

			return null;
		}

	#endregion

		/// <summary>
		/// Returns a Uri from either traditional path or a path that contains
		/// wildcard characters.
		/// </summary>

		public static Uri CalculateUri(string path)
		{
			if (path != null)
			{
				try
				{
					// A relative path has no scheme and throws UriFormatException, which routes it
					// to the file-path handling below.
					return new Uri(path);
				}
				catch (UriFormatException)
				{
					string fileName = null;
					char[] wildcards = new char[2] {'*', '?'};

					// A path with '*' or '?' is joined to the current directory as written, so the
					// wildcard characters are never passed to GetFullPath.
					if (path.IndexOfAny(wildcards) < 0)
						fileName = Path.GetFullPath(path);
					else
						fileName = Path.Combine(Environment.CurrentDirectory, path);

					// This can still throw when the combined path is not a valid URI, and that
					// exception is not caught.
					return new Uri(fileName);
				}
			}

			return null;
		}

	#region Configuration Methods

		public static string GetConfigSetting(string keyName)
		{
			return ConfigurationSettings.AppSettings[keyName];
		}

	#endregion

	#region General Resource and String Methods

		/// <summary>
		/// Gets the fullly qualified base name of an embedded resource.
		/// </summary>

		public static string GetResourceName(Type type, string name)
		{
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				// With a null type the namespace of this class, ZenviNex, is used, giving
				// "ZenviNex." followed by the name.
				if (type == null)
					type = MethodBase.GetCurrentMethod().DeclaringType;

				writer.Write(type.Namespace);
				writer.Write('.');
				writer.Write(name);
				return writer.ToString();
			}
		}

		public static object GetResourceValue(string baseName, string keyName)
		{
			// GetCallingAssembly yields the assembly of the method that called this helper, so the
			// resource is looked up there rather than in this library. The same applies to every
			// other GetCallingAssembly call in this class.
			Assembly assembly = Assembly.GetCallingAssembly();
			ResourceManager resman = new ResourceManager(baseName, assembly);
			return resman.GetObject(keyName);
		}

		public static string GetResourceString(string baseName, string keyName)
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			ResourceManager resman = new ResourceManager(baseName, assembly);
			return resman.GetString(keyName);
		}

		public static string FormatResourceString(string baseName, string keyName, params object[] args)
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			ResourceManager resman = new ResourceManager(baseName, assembly);
			string format = resman.GetString(keyName);
			// The message is formatted with the current culture, unlike the invariant formatting
			// used for filter expressions.
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}

		/// <summary>
		/// Resolves a message key through the application's string table (ZenviNex.Strings); a key
		/// with no entry is returned as it is.
		/// </summary>
		public static string ResolveString(string key)
		{
			return GetResourceString(GetResourceName(null, "Strings"), key) ?? key;
		}

	#endregion

	#region Assembly Probing Methods

		public static Stream GetManifestResourceStream(string name)
		{
			return Assembly.GetCallingAssembly().GetManifestResourceStream(name);
		}

		public static ResourceManager GetResourceManager(string name)
		{
			return new ResourceManager(name, Assembly.GetCallingAssembly());
		}

		public static string GetProcessName()
		{
			return Process.GetCurrentProcess().ProcessName;
		}

		public static string GetCurrentDomainName()
		{
			return AppDomain.CurrentDomain.FriendlyName;
		}

		public static int GetCurrentThreadId()
		{
			return AppDomain.GetCurrentThreadId();
		}

		public static int GetLastWin32Error()
		{
			return Marshal.GetLastWin32Error();
		}

		public static IntPtr GetAssemblyHInstance()
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			// The first module of an assembly is its manifest module, whose instance handle is
			// returned.
			return Marshal.GetHINSTANCE(assembly.GetModules()[0]);
		}

		public static string GetAssemblyName()
		{
			return Assembly.GetCallingAssembly().GetName().Name;
		}

		public static string GetAssemblyFullName()
		{
			return Assembly.GetCallingAssembly().FullName;
		}

		public static string GetAssemblyVersion()
		{
			return Assembly.GetCallingAssembly().GetName().Version.ToString();
		}

		public static string GetAssemblyCodeBase()
		{
			return Assembly.GetCallingAssembly().CodeBase;
		}

		public static string GetAssemblyEscapedCodeBase()
		{
			return Assembly.GetCallingAssembly().EscapedCodeBase;
		}

		public static bool GetAssemblyGlobalAssemblyCache()
		{
			return Assembly.GetCallingAssembly().GlobalAssemblyCache;
		}

		public static string GetAssemblyImageRuntimeVersion()
		{
			return Assembly.GetCallingAssembly().ImageRuntimeVersion;
		}

		public static string GetAssemblyLocation()
		{
			return Assembly.GetCallingAssembly().Location;
		}

	#endregion


	#region Assembly Attribute Accessors

		public static string GetCompanyName()
		{
			// All attribute accessors read the caller's assembly and return null when the
			// attribute is absent.
			AssemblyCompanyAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyCompanyAttribute), true) as AssemblyCompanyAttribute;
			if (attr != null)
				return attr.Company;

			return null;
		}

		public static string GetProductTitle()
		{
			AssemblyTitleAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyTitleAttribute), true) as AssemblyTitleAttribute;
			if (attr != null)
				return attr.Title;

			return null;
		}

		public static string GetProductName()
		{
			AssemblyProductAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyProductAttribute), true) as AssemblyProductAttribute;
			if (attr != null)
				return attr.Product;

			return null;
		}

		public static string GetProductVersion()
		{
			AssemblyInformationalVersionAttribute attr = (AssemblyInformationalVersionAttribute) Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyInformationalVersionAttribute), true);
			if (attr != null)
				return attr.InformationalVersion;

			return null;
		}

		public static string GetProductDescription()
		{
			AssemblyDescriptionAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyDescriptionAttribute), true) as AssemblyDescriptionAttribute;
			if (attr != null)
				return attr.Description;

			return null;
		}

		public static string GetProductCopyright()
		{
			AssemblyCopyrightAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyCopyrightAttribute), true) as AssemblyCopyrightAttribute;
			if (attr != null)
				return attr.Copyright;

			return null;
		}

		public static string GetProductTrademark()
		{
			AssemblyTrademarkAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyTrademarkAttribute), true) as AssemblyTrademarkAttribute;
			if (attr != null)
				return attr.Trademark;

			return null;
		}

		public static string GetAssemblyConfiguration()
		{
			AssemblyConfigurationAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyConfigurationAttribute), true) as AssemblyConfigurationAttribute;
			if (attr != null)
				return attr.Configuration;

			return null;
		}

		public static string GetFileVersion()
		{
			AssemblyFileVersionAttribute attr = (AssemblyFileVersionAttribute) Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyFileVersionAttribute), true);
			if (attr != null)
				return attr.Version;

			return null;
		}

		public static object GetFileCreationTime()
		{
			// This reads the location of the assembly that called this method.
			string location = Assembly.GetCallingAssembly().Location;

			if (location != null)
			{
				FileInfo info = new FileInfo(location);
				// The creation time is returned boxed as a DateTime in local time.
				return info.CreationTime;
			}

			return null;
		}

		public static string GetVendorName()
		{
			AssemblyVendorAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyVendorAttribute), true) as AssemblyVendorAttribute;
			if (attr != null)
				return attr.VendorName;

			return null;
		}

		public static string GetAuthor()
		{
			AssemblyAuthorAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyAuthorAttribute), true) as AssemblyAuthorAttribute;
			if (attr != null)
				return attr.Author;

			return null;
		}

		public static string GetEmail()
		{
			AssemblyEmailAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyEmailAttribute), true) as AssemblyEmailAttribute;
			if (attr != null)
				return attr.Email;

			return null;
		}

		public static string GetAddress()
		{
			AssemblyAddressAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(AssemblyAddressAttribute), true) as AssemblyAddressAttribute;
			if (attr != null)
				return attr.Address;

			return null;
		}

		public static string GetNeutralResourcesLanguage()
		{
			System.Resources.NeutralResourcesLanguageAttribute attr = Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(System.Resources.NeutralResourcesLanguageAttribute), true) as System.Resources.NeutralResourcesLanguageAttribute;
			if (attr != null)
				return attr.CultureName;

			return null;
		}

		public static string GetApplicationKeyName(Type type)
		{
			string vendor = null;
			string product = null;
			string version = null;

			// A null type falls back to the calling assembly, so passing a type lets a shared
			// library name the application it belongs to.
			Assembly assembly = (type != null) ? type.Assembly : Assembly.GetCallingAssembly();

			AssemblyVendorAttribute vendorAttr = Attribute.GetCustomAttribute(assembly, typeof(AssemblyVendorAttribute), true) as AssemblyVendorAttribute;
			if (vendorAttr != null)
				vendor = vendorAttr.VendorName;

			AssemblyProductAttribute productAttr = Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute), true) as AssemblyProductAttribute;
			if (productAttr != null)
				product = productAttr.Product;

			AssemblyInformationalVersionAttribute versionAttr = (AssemblyInformationalVersionAttribute) Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute), true);
			if (versionAttr != null)
				version = versionAttr.InformationalVersion;

			// With vendor "V", product "P" and version "1.0" this gives "V\P\1.0". Missing parts
			// drop their separator along with them, and a null product writes nothing.
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				if (vendor != null)
				{
					writer.Write(vendor);
					writer.Write(Path.DirectorySeparatorChar);
				}

				writer.Write(product);

				if (version != null)
				{
					writer.Write(Path.DirectorySeparatorChar);
					writer.Write(version);
				}

				return writer.ToString();
			}
		}

		public static string GetApplicationId(Type type)
		{
			Assembly assembly = (type != null) ? type.Assembly : Assembly.GetCallingAssembly();
			AssemblyName name = assembly.GetName();
			// Only the major version is used, so assembly "App" at version 2.3 gives "App.v2".
			// Minor updates keep the same identifier.
			return name.Name + ".v" + name.Version.Major;
		}

		public static string GetKeyInfoName(MemberInfo element)
		{
			string keyName = null;

			if (element != null)
			{
				// Inherited KeyInfoNameAttribute declarations are also found. A null or unmarked
				// member gives null.
				KeyInfoNameAttribute attr = Attribute.GetCustomAttribute(element, typeof(KeyInfoNameAttribute), true) as KeyInfoNameAttribute;
				if (attr != null)
					keyName = attr.KeyName;
			}

			return keyName;
		}

		public static string GetCommonAppDataLocation()
		{
			// The machine-wide data folder is shared by all users. The next method returns the
			// per-user, non-roaming folder.
			return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		}

		public static string GetUserAppDataLocation()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
		}

	#endregion

	#region Filtering

		/// <summary>
		/// Creates a filtering expression for a given value.
		/// </summary>
		
		public static string MakeCriteria(object value)
		{
			// Single quotes are doubled for DataColumn expression syntax, so O'Brien becomes
			// 'O''Brien'.
			if (value is string)
				return "'" + value.ToString().Replace("'", "''") + "'";

			// Booleans are written as True or False, without quotes.
			if (value is bool)
				return value.ToString();

			// The invariant format keeps '.' as the decimal separator whatever the current culture
			// is, so 1.5 never becomes 1,5 in the expression.
			if (value is decimal)
				return Convert.ToString(value, NumberFormatInfo.InvariantInfo);

			if (value is float)
				return Convert.ToString(value, NumberFormatInfo.InvariantInfo);

			if (value is double)
				return Convert.ToString(value, NumberFormatInfo.InvariantInfo);

			// Dates are quoted and written in the invariant format so the expression parser reads
			// them the same way in every culture.
			if (value is DateTime)
				return "'" + Convert.ToString(value, DateTimeFormatInfo.InvariantInfo) + "'";

			// Any other value, including integers and enums, is written unquoted in the invariant
			// culture.
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Creates a formatting expression from the given arguments. Every integer argument is written as an
		/// index-based place holder "{#}", carrying 'format' as the format portion of the place holder if 'format'
		/// is not null; every other argument is written as it is. Returns null if 'args' is null.
		/// </summary>
		/// <param name="format">The format portion of the place holders.</param>
		/// <param name="args">	An array of <see cref="System.Object">Object</see> instances to use for formatting.</param>
		/// <returns>A composite format string, or null if <paramref name="args"/> is null.</returns>

		public static string CreateFormatString(string format, params object[] args)
		{
			if (args == null)
				return null;

			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				foreach (object obj in args)
				{
					// Only boxed Int32 values become placeholders. Long, short and string digits
					// are written as literal text.
					if (obj is int)
					{
						// With format "N2" and args (0, ", ", 1), the result is "{0:N2}, {1:N2}".
						// With a null format it is "{0}, {1}".
						writer.Write('{');
						writer.Write(obj);
					
						if (format != null)
						{
							writer.Write(':');
							writer.Write(format);
						}

						writer.Write('}');
					}
					else
					{
						// Null elements write nothing.
						writer.Write(obj);
					}
				}

				return writer.ToString();
			}
		}

	#endregion

	#region Configuration File Methods

		public static IDictionary ParseText(string text)
		{
			// Null text gives null rather than an empty dictionary. Empty text gives an empty
			// dictionary.
			if (text != null)
			{
				IDictionary props = new Hashtable();
			
				using (StringReader reader = new StringReader(text))
				{
					string line = reader.ReadLine();
				
					while (line != null)
					{
						// The split is at the first '=', so "a=b=c" yields key "a" and value
						// "b=c".
						int i = line.IndexOf('=');
						string key, value;

						// A line without '=' stores its trimmed text as the key with a null value.
						// A blank line stores the empty key.
						if (i < 0)
						{
							key = line.Trim();
							value = null;
						}
						else
						{
							key = line.Substring(0, i).Trim();
							value = line.Substring(i + 1).Trim();
						}

						// Keys are matched case-sensitively, and a repeated key keeps the value
						// from its last line.
						props[key] = value;
						line = reader.ReadLine();
					}

					return props;
				}
			}

			return null;
		}

	#endregion
	}
}
