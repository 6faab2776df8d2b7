using System;
using System.IO;
using System.Reflection;

namespace ZenviNex
{
	/// <summary>
	/// Reads sections from the resources embedded in an assembly, named
	/// "namespace.section.extension". The resources are read-only.
	/// </summary>
	public class AssemblyStorageProvider : IStorageProvider
	{
		#region Fields
		private readonly Assembly assembly;
		private readonly string ns;
		private readonly string extension;
		#endregion

		#region Constructors
		public AssemblyStorageProvider(Assembly assembly, string ns, string extension)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			this.assembly = assembly;
			this.ns = ns;
			this.extension = extension;
		}
		#endregion

		#region Public
		public string GetPath(string section)
		{
			string path = section;
			if (this.ns != null)
				path = this.ns + "." + path;
			if (this.extension != null)
				path += "." + this.extension;
			return path;
		}

		public bool PathExists(string path)
		{
			return this.assembly.GetManifestResourceInfo(path) != null;
		}

		public Stream CreateInputStream(string path)
		{
			Stream stream = this.assembly.GetManifestResourceStream(path);
			if (stream == null)
				throw new FileNotFoundException(path);
			return stream;
		}

		public Stream CreateOutputStream(string path)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
