using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using ZenviNex;

    /// <summary>
    /// Manages the application's recent file history.
    /// </summary>
    internal sealed class RecentFilesManager : IEventSource
    {
        public RecentFilesManager()
        {
            _keyName = "RecentFiles";
        }

        public RecentFilesManager(string key)
        {
            _keyName = key;
        }

        /// <summary>
        /// Adds a handler that is called when the application's recent File history changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Attach(StatusEventHandler handler)
        {
            _recentViewChanged += handler;
        }

        /// <summary>
        /// Removes a handler added by <see cref="Attach"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Detach(StatusEventHandler handler)
        {
            _recentViewChanged -= handler;
        }

#region Context Methods
        protected ICustomContext GetCustomContext()
        {
            if (_context == null)
            {
                _context = AppBootstrap.GetInstance().Context;
                // Context changes for this key are forwarded to attached handlers with the current
                // list.
                _context.Changed += (sender, e) =>
                {
                    // Other keys are ignored; the handler check avoids raising when nobody is
                    // attached.
                    if (_keyName.Equals(e.Key) && _recentViewChanged != null)
                    {
                        _recentViewChanged(this, new ItemEventArgs(GetState()));
                    }
                };
            }

            return _context;
        }

        protected ISettingsProvider GetSettingsProvider()
        {
            if (_settingsProvider == null)
            {
                _settingsProvider = new DefaultSettingsProvider();
            }

            return _settingsProvider;
        }

        /// <summary>
        /// Gets the recently opened files history.
        /// </summary>
        public EntryInfo GetState()
        {
            // On first access the list is built with the configured size and seeded from the saved
            // settings, then cached in the context.
            ICustomContext context = GetCustomContext();
            EntryInfo files = context[_keyName] as EntryInfo;

            if (files == null)
            {
                // The size limit comes from the current options; entries beyond it depend on how
                // EntryInfo enforces Size.
                files = new EntryInfo(GetFileService().GetOptions().RecentFileCount);

                // Get old value first
                var sc = (StringCollection)GetSettingsProvider().GetSettings(typeof(StringCollection), _keyName);

                if (sc != null)
                {
                    string[] names = new string[sc.Count];
                    sc.CopyTo(names, 0);
                    files.AddRange(names);
                }

                context[_keyName] = files;
            }
            return files;
        }

        /// <summary>
        /// Sets the recently opened files history; <b>null</b> removes it.
        /// </summary>
        public void SetState(EntryInfo value)
        {
            ICustomContext context = GetCustomContext();
            // A non-null list is written to settings before the context is updated, so change
            // handlers read what was saved.
            if (value != null)
            {
                WriteRecentList(value);
                context[_keyName] = value;
            }
            else
            {
                // Removing only clears the context entry; the saved settings are left as they
                // were.
                context.Remove(_keyName);
            }
        }

        /// <summary>
        /// Writes the cached list back to settings, and reassigning it to the context raises change
        /// notification.
        /// </summary>
        public void Reset()
        {
            var context = GetCustomContext();
            var files = context[_keyName] as EntryInfo;

            if (files != null)
            {
                WriteRecentList(files);
                context[_keyName] = files;
            }
        }

        protected void WriteRecentList(EntryInfo files)
        {
            string[] names = new string[files.Count];
            files.CopyTo(names, 0);

            StringCollection sc = new StringCollection();
            sc.AddRange(names);
            GetSettingsProvider().SetSettings(typeof(StringCollection), _keyName, sc);
        }

        protected IOptionsSettingsStore GetFileService()
        {
            if (_optionsStore == null)
            {
                _optionsStore = ConfigurationFactory.GetInstance();
                // When options change, the list takes the new size limit and is saved again.
                _optionsStore.AddOptionsListener((sender, e) =>
                {
                    EntryInfo files = GetState();
                    files.Size = e.GetOptions().RecentFileCount;
                    Reset();
                });
            }

            return _optionsStore;
        }

        /// <summary>
        /// Lazily creates one shared instance, with the type object as the lock.
        /// </summary>
        public static IEventSource Instance()
        {
            lock (typeof(RecentFilesManager))
            {
                if (sharedInstance == null)
                {
                    sharedInstance = new RecentFilesManager();
                }
            }
            return sharedInstance;
        }

        private ICustomContext _context;
        private ISettingsProvider _settingsProvider;
        private IOptionsSettingsStore _optionsStore;
        private StatusEventHandler _recentViewChanged;
        protected static IEventSource sharedInstance;
        private readonly string _keyName;
#endregion
    }
