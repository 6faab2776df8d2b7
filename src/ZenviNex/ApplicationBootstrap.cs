/*
 * Drives application startup from a ResourceManager. Init reads the type names of a logging source
 * and a startup module from resource strings, raises Initialize, then initializes the module. The
 * disposer, logging handler, log and context are created lazily on first access. Cleanup releases
 * the disposer, the logging handler and the resources, in that order. Exceptions caught inside
 * Init and Cleanup are written to the log instead of thrown.
 */
using System;
using System.Resources;

namespace ZenviNex
{
	/// <summary>
	/// Represents the base class that starts an application, its logging and its startup module.
	/// </summary>
	public class ApplicationBootstrap : IDisposable
	{
		#region Fields

		private bool dDisposed;

		private ICustomContext dContext;

		private CompositeDisposedEventHandler dDisposer;

		private ILog dLog;

		private ILoggingHandler dHandler;

		private ILoggingSource dLoggingSource;

		private ResourceManager dResources;

		private EventHandler dInitialize;

		#endregion

		#region Constructors

		/// <summary>
		/// The resources may be null; the indexer then returns null for every name, so Init falls
		/// back to ApplicationLoggingSource and creates no startup module.
		/// </summary>
		protected ApplicationBootstrap( ResourceManager resources ) : base()
		{
			dResources = resources;
		}

		#endregion

		#region Destructors

		/// <summary>
		/// Passing false skips Cleanup, so managed members are not touched from the finalizer.
		/// </summary>
		~ApplicationBootstrap()
		{
			this.Dispose( false );
		}

		#endregion

		#region Events

		public event EventHandler Initialize
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				dInitialize = (EventHandler)Delegate.Combine( dInitialize, value );
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				dInitialize = (EventHandler)Delegate.Remove( dInitialize, value );
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Cleanup disposes the coordinator, which raises its Disposed event, then clears the field
		/// so a later access builds a new one.
		/// </summary>
		public IDisposeCoordinator Disposer
		{
			get
			{
				if( dDisposer == null )
					dDisposer = new CompositeDisposedEventHandler();
				return dDisposer;
			}
		}

		public ILoggingHandler LoggingHandler
		{
			get
			{
				if( dHandler == null )
					dHandler = new LoggingHandler();
				return dHandler;
			}
		}

		public ICustomContext Context
		{
			get
			{
				// Only this property locks during creation; the other lazy properties take no
				// lock.
				lock( this )
				{
					if( this.dContext == null )
						this.dContext = new CustomContext();
				}
				return dContext;
			}
		}

		#endregion

		#region Methods Internal

		/// <summary>
		/// The result is cached, so CreateLoggingSource runs once unless it returns null, in which
		/// case it runs again on the next call.
		/// </summary>
		internal ILoggingSource GetLoggingSource()
		{
			if( dLoggingSource == null )
				dLoggingSource = this.CreateLoggingSource();
			return dLoggingSource;
		}

		#endregion

		#region Methods Protected

		protected ILog Log
		{
			get
			{
				// The log is keyed by the runtime type, so a subclass logs under its own type.
				if( dLog == null )
					dLog = this.LoggingHandler.GetLog( this.GetType() );
				return dLog;
			}
		}

		public String this[ String name ]
		{
			get
			{
				if( dResources == null )
					return null;

				return dResources.GetString( name );
			}
		}

		#endregion

		#region Methods Public

		public virtual void Init()
		{
			try
			{
				ILoggingSource source = this.GetLoggingSource();
				if( source != null )
					source.Init();

				// The module is created before Initialize is raised but initialized after it, so
				// handlers run after the logging source is initialized and before the module's
				// Init.
				IApplicationModule module = this.CreateStartupModule();
				if( dInitialize != null )
					dInitialize( this, EventArgs.Empty );

				if( module != null )
					module.Init();
			}
			catch( Exception ex )
			{
				// Errors inside the try block never reach the caller; they show only in the log.
				Log.WriteException( this, ex );
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		#region Methods Protected

		protected virtual void Dispose( bool disposing )
		{
			if( this.dDisposed )
				return;

			if( disposing )
				this.Cleanup();

			// Set after Cleanup, so any later Dispose call returns early and Cleanup runs at most
			// once.
			dDisposed = true;
		}

		protected virtual void Cleanup()
		{
			try
			{
				// Disposing the coordinator first lets its Disposed subscribers run while the
				// logging handler and resources still exist.
				if( dDisposer != null )
				{
					dDisposer.Dispose();
					dDisposer = null;
				}

				if( dHandler != null )
				{
					dHandler.Dispose();
					dHandler = null;
				}

				if( dResources != null )
				{
					dResources.ReleaseAllResources();
					dResources = null;
				}
			}
			catch( Exception ex )
			{
				Log.WriteException( this, ex );
			}
		}

		protected virtual IApplicationModule CreateStartupModule()
		{
			// A missing StartupModule entry yields null and Init skips the module; otherwise the
			// string goes to ApplicationUtilities.CreateInstance and the result is cast to
			// IApplicationModule.
			String startup = this[ "StartupModule" ];
			if( startup == null )
				return null;

			return (IApplicationModule)ApplicationUtilities.CreateInstance( startup );
		}

		protected virtual ILoggingSource CreateLoggingSource()
		{
			// A missing LoggingSource entry falls back to ApplicationLoggingSource; otherwise the
			// named type is created with the logging handler passed in.
			String type = this[ "LoggingSource" ];
			if( type == null )
				return new ApplicationLoggingSource( this.LoggingHandler );

			return (ILoggingSource)ApplicationUtilities.CreateInstance( type,
				this.LoggingHandler );
		}

		#endregion
	}
}
