using System.IO;
using System.IO.IsolatedStorage;

namespace ZenviNex
{
	/// <summary>
	/// The storge, based on IsolatedStoreFile.
	/// </summary>
	public class IsolatedStorageProvider : FileStorageProvider
	{
		#region Fields
		/// <summary>
		/// Defaults to per-user, per-assembly storage unless a constructor or IsolatedScope says
		/// otherwise.
		/// </summary>
		private IsolatedStorageScope scope;
		/// <summary>
		/// Created lazily on first use and then cached.
		/// </summary>
		private IsolatedStorageFile isolatedStore;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="IsolatedStorageProvider" /> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public IsolatedStorageProvider(string name) : base(name, null, null)
		{
			// The path and extension are passed to the base as null.
			this.scope = IsolatedStorageScope.User | IsolatedStorageScope.Assembly;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsolatedStorageProvider" /> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="path">The path.</param>
		/// <param name="extension">The extension.</param>
		public IsolatedStorageProvider(string name, string path, string extension) : base(name, path, extension)
		{
			this.scope = IsolatedStorageScope.User | IsolatedStorageScope.Assembly;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsolatedStorageProvider" /> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="path">The path.</param>
		/// <param name="extension">The extension.</param>
		/// <param name="scope">The scope.</param>
		public IsolatedStorageProvider(string name, string path, string extension, IsolatedStorageScope scope) : base(name, path, extension)
		{
			this.scope = scope;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the isolated store.
		/// </summary>
		/// <value>The isolated store.</value>
		public IsolatedStorageFile IsolatedStore
		{
			get
			{
				// The store is opened once; a later change to IsolatedScope does not replace a
				// store that is already open.
				if (this.isolatedStore == null)
					this.isolatedStore = IsolatedStorageFile.GetStore(this.scope, null, null);
				return this.isolatedStore;
			}			
		}

		/// <summary>
		/// Gets or sets the isolated storage scope.
		/// </summary>
		/// <value>The isolated scope.</value>
		public IsolatedStorageScope IsolatedScope
		{
			get
			{
				return this.scope;
			}
			set
			{
				this.scope = value;
			}
		}
		#endregion

		#region Public
		/// <summary>
		/// Determines whether the file path exists.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns>
		/// 	<c>true</c> if the file path exists; otherwise, <c>false</c>.
		/// </returns>
		public override bool PathExists(string path)
		{
			// Matches file names in the store against the path; a directory that holds no matching
			// file counts as missing.
			return this.IsolatedStore.GetFileNames(path).Length > 0;
		}

		/// <summary>
		/// Creates the input stream for the specified file path.
		/// </summary>
		/// <param name="path">The file path.</param>
		/// <returns>The newly created stream.</returns>
		public override Stream CreateInputStream(string path)
		{
			// FileMode.Open throws if the file does not exist in the store.
			return new IsolatedStorageFileStream(path, FileMode.Open, IsolatedStore);
		}

		/// <summary>
		/// Creates the output stream for the specified file path.
		/// </summary>
		/// <param name="path">The file path.</param>
		/// <returns>The newly created stream.</returns>
		public override Stream CreateOutputStream(string path)
		{			
			// The parent directory is created first, because the stream cannot create missing
			// directories.
			string dir = Path.GetDirectoryName(path);
			if (IsolatedStore.GetDirectoryNames(dir).Length == 0)				
				IsolatedStore.CreateDirectory(dir);
			// FileMode.Create truncates an existing file, so earlier content is lost.
			return new IsolatedStorageFileStream(path, FileMode.Create, IsolatedStore);
		}
		#endregion
	}
}
