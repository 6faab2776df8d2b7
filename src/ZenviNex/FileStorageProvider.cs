using System;
using System.IO;

namespace ZenviNex
{
	/// <summary>
	/// Stores each section as a file named "section.extension" in the folder "basePath/name".
	/// A part left null is left out of the path, so the parameterless constructor takes the
	/// section as the path itself.
	/// </summary>
	public class FileStorageProvider : IStorageProvider
	{
		#region Fields
		private readonly string name;
		private readonly string basePath;
		private readonly string extension;
		#endregion

		#region Constructors
		public FileStorageProvider() : this(null, null, null)
		{
		}

		public FileStorageProvider(string name, string basePath, string extension)
		{
			this.name = name;
			this.basePath = basePath;
			this.extension = extension;
		}
		#endregion

		#region Public
		public virtual string GetPath(string section)
		{
			string path = Path.Combine(Path.Combine(this.basePath ?? String.Empty, this.name ?? String.Empty), section);
			if (this.extension != null)
				path += "." + this.extension;
			return path;
		}

		public virtual bool PathExists(string path)
		{
			return File.Exists(path);
		}

		public virtual Stream CreateInputStream(string path)
		{
			return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
		}

		public virtual Stream CreateOutputStream(string path)
		{
			// The folder is made on the first write.
			string dir = Path.GetDirectoryName(path);
			if (!String.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
		}
		#endregion
	}
}
