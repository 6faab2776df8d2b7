/*
 * Wraps an archive-like resource, opened from a file path or from a stream that a parent IFileSet
 * supplies, and serves IFileSet calls by delegating nearly all of them to an IDirectoryWalker. The
 * walker is opened in the constructor, released by Refresh or disposal, and reopened on the next
 * call that goes through EnsureLoader. Filter turns an entry into a nested view chosen by name
 * pattern. A nested ResourceEntry2 gets its stream from its parent and disposes that parent in
 * turn. The second class takes OAuth2 tokens from a token store, refreshes expired ones, and falls
 * back to an interactive dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;

/// <summary>
/// The selected entry name lives in currentEntry, which GetSource, GetText, ToString, IsEmpty,
/// GetSubset and GetMatching all read, so SetText and Filter change what those members return.
/// </summary>
internal class ResourceEntry2 : IFileSet, System.IDisposable {
    /// <summary>
    /// Name patterns that Filter checks after the image and extractor pattern sets; a readable
    /// entry whose name matches one of them is opened as a nested ResourceEntry2.
    /// </summary>
    public static readonly string[] SupportedTypeNames = new string[] {StringTable.LookupString(-1936485161), StringTable.LookupString(-1936485158), StringTable.LookupString(-1936485151),
        StringTable.LookupString(-1936485132), StringTable.LookupString(-1936485125), StringTable.LookupString(-1936485234), StringTable.LookupString(-1936485227),
        StringTable.LookupString(-1936485224), StringTable.LookupString(-1936485201), StringTable.LookupString(-1936485198), StringTable.LookupString(-1936485191),
        StringTable.LookupString(-1936485043), StringTable.LookupString(-1936485039), StringTable.LookupString(-1936485019), StringTable.LookupString(-1936485015),
        StringTable.LookupString(-1936484995), StringTable.LookupString(-1936485119), StringTable.LookupString(-1936485099), StringTable.LookupString(-1936485095),
        StringTable.LookupString(-1936485075), StringTable.LookupString(-1936485071), StringTable.LookupString(-1936484923), StringTable.LookupString(-1936484919),
        StringTable.LookupString(-1936484899), StringTable.LookupString(-1936484895), StringTable.LookupString(-1936484875), StringTable.LookupString(-1936484871),
        StringTable.LookupString(-1936484979), StringTable.LookupString(-1936484975), StringTable.LookupString(-1936484955), StringTable.LookupString(-1936484951),
        StringTable.LookupString(-1936484931), StringTable.LookupString(-1936485823), StringTable.LookupString(-1936485803), StringTable.LookupString(-1936485800),
        StringTable.LookupString(-1936485777), StringTable.LookupString(-1936485774), StringTable.LookupString(-1936485767), StringTable.LookupString(-1936485876),
        StringTable.LookupString(-1936485869), StringTable.LookupString(-1936485850), StringTable.LookupString(-1936485843), StringTable.LookupString(-1936485840),
        StringTable.LookupString(-1936485689), StringTable.LookupString(-1936485686), StringTable.LookupString(-1936485679), StringTable.LookupString(-1936485660),
        StringTable.LookupString(-1936485653), StringTable.LookupString(-1936485634), StringTable.LookupString(-1936485755), StringTable.LookupString(-1936485752),
        StringTable.LookupString(-1936485729), StringTable.LookupString(-1936485726), StringTable.LookupString(-1936485719), StringTable.LookupString(-1936485700),
        StringTable.LookupString(-1936485554), StringTable.LookupString(-1936485552), StringTable.LookupString(-1936485532), StringTable.LookupString(-1936485525),
        StringTable.LookupString(-1936485506), StringTable.LookupString(-1936485627), StringTable.LookupString(-1936485624), StringTable.LookupString(-1936485601),
        StringTable.LookupString(-1936485600), StringTable.LookupString(-1936485577), StringTable.LookupString(-1936485573), StringTable.LookupString(-1936485426),
        StringTable.LookupString(-1936485421), StringTable.LookupString(-1936485402), StringTable.LookupString(-1936485400), StringTable.LookupString(-1936485378),
        StringTable.LookupString(-1936485499), StringTable.LookupString(-1936485484), StringTable.LookupString(-1936485477), StringTable.LookupString(-1936485457),
        StringTable.LookupString(-1936485454), StringTable.LookupString(-1936662285), StringTable.LookupString(-1936485447), StringTable.LookupString(-1936486324),
        StringTable.LookupString(-1936486320), StringTable.LookupString(-1936486297), StringTable.LookupString(-1936486291), StringTable.LookupString(-1936486285),
        StringTable.LookupString(-1936486394), StringTable.LookupString(-1936486387), StringTable.LookupString(-1936486383), StringTable.LookupString(-1936662292),
        StringTable.LookupString(-1936486361), StringTable.LookupString(-1936486357), StringTable.LookupString(-1936486338), StringTable.LookupString(-1936486201),
        StringTable.LookupString(-1936486198), StringTable.LookupString(-1936486191), StringTable.LookupString(-1936486172), StringTable.LookupString(-1936486154),
        StringTable.LookupString(-1936486147), StringTable.LookupString(-1936486271), StringTable.LookupString(-1936486252), StringTable.LookupString(-1936486245),
        StringTable.LookupString(-1936486228), StringTable.LookupString(-1936486223), StringTable.LookupString(-1936486076), StringTable.LookupString(-1936486069),
        StringTable.LookupString(-1936486063), StringTable.LookupString(-1936661084), StringTable.LookupString(-1936661080), StringTable.LookupString(-1936661064),
        StringTable.LookupString(-1936486043), StringTable.LookupString(-1936486040), StringTable.LookupString(-1936486017), StringTable.LookupString(-1936661985),
        StringTable.LookupString(-1936661942), StringTable.LookupString(-1936661935), StringTable.LookupString(-1936661915), StringTable.LookupString(-1936661912),
        StringTable.LookupString(-1936661889), StringTable.LookupString(-1936486142), StringTable.LookupString(-1936662008)};
    /// <summary>
    /// Set only by the two constructors that take a parent; when it is non-null the archive bytes
    /// come from parent.Query(key, ...) instead of the file system.
    /// </summary>
    private readonly IFileSet parent;
    private readonly ItemCallback itemCallback;
    private readonly ProcessCallback processCallback;
    private readonly string path;
    /// <summary>
    /// Key passed to parent.Query and parent.GetNameOf; the four-argument constructor sets it to
    /// path, and the path-only constructors leave it null, which GetSource then returns when no
    /// entry is selected.
    /// </summary>
    private readonly object key;
    /// <summary>
    /// Null when nothing is selected; Filter sets it for file items and GetSubset replaces it with
    /// the walker's full name.
    /// </summary>
    private string currentEntry;
    /// <summary>
    /// Null after ReleaseLoader or when opening failed; EnsureLoader recreates it, so members read
    /// it through that method.
    /// </summary>
    private IDirectoryWalker loader;
    private bool disposed;
    /// <summary>
    /// Multicast delegate raised by Query after each resolution; changed only under the instance
    /// lock by the two listener methods.
    /// </summary>
    private SessionEventHandler sessionHandler;
    /// <summary>
    /// With no parent the file at path is opened directly, so a missing or unreadable file makes
    /// File.OpenRead throw from the constructor.
    /// </summary>
    public ResourceEntry2(string path) {
        this.path = path;
        loader = CreateLoader();
    }
    public ResourceEntry2(string path, ItemCallback itemCallback) {
        this.path = path;
        this.itemCallback = itemCallback;
        loader = CreateLoader();
    }
    /// <summary>
    /// Uses path as the key, so the parent is queried with the same string that names this view.
    /// </summary>
    public ResourceEntry2(IFileSet parent, string path, ItemCallback itemCallback, ProcessCallback processCallback) {
        this.parent = parent;
        this.path = path;
        key = path;
        this.itemCallback = itemCallback;
        this.processCallback = processCallback;
        loader = CreateLoader();
    }
    public ResourceEntry2(IFileSet parent, string path, object key, ItemCallback itemCallback, ProcessCallback processCallback) {
        this.parent = parent;
        this.path = path;
        this.key = key;
        this.itemCallback = itemCallback;
        this.processCallback = processCallback;
        loader = CreateLoader();
    }
    /// <summary>
    /// The finalizer passes false, so only the flag is set and neither the walker nor the parent is
    /// touched.
    /// </summary>
    ~ResourceEntry2() {
        Dispose5(false);
    }
    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// delegate between the combine and the assignment.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler handler) {
        sessionHandler = (SessionEventHandler) System.Delegate.Combine(sessionHandler, handler);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler handler) {
        sessionHandler = (SessionEventHandler) System.Delegate.Remove(sessionHandler, handler);
    }
    /// <summary>
    /// Returns null when OpenWalker yields nothing; then no listener is attached, and every
    /// delegating member falls back to its null or false result.
    /// </summary>
    protected virtual IDirectoryWalker CreateLoader() {
        IDirectoryWalker result = OpenWalker();
        if(result != null) {
            result.AddItemListener(new ItemEventHandler(OnItem));
            // The listener is attached before Refresh so that items raised while opening still reach
            // itemCallback.
            result.Refresh();
        }
        return result;
    }
    protected virtual IDirectoryWalker OpenWalker() {
        if(parent != null) {
            // Any parent result that is not an IStreamSource, including null, leaves this view
            // without a walker instead of throwing.
            IStreamSource source = parent.Query(key, 0, null, itemCallback, processCallback) as IStreamSource;
            return source == null ? (null) : CreateWalker(source.OpenStream(), path);
        } else {
            return CreateWalker(System.IO.File.OpenRead(path), path);
        }
    }
    protected virtual IDirectoryWalker CreateWalker(System.IO.Stream stream, string name) {
        return ArchiveBase.OpenArchive(stream, name);
    }
    /// <summary>
    /// Searches relative to the selected entry, so results depend on the last Filter, SetText or
    /// GetSubset call; returns null when no walker could be opened.
    /// </summary>
    public System.Collections.ICollection GetMatching(string[] patterns) {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : walker.Search(currentEntry, patterns);
    }
    public string GetPathOf(object item) {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : walker.GetDisplayName(item);
    }
    /// <summary>
    /// Builds the name without opening the walker. It starts from the parent's name for key, or
    /// from path at top level, and joins item to it through a two-argument format string. A null
    /// item gives the bare base name.
    /// </summary>
    public string GetNameOf(object item) {
        if(parent != null) {
            string parentName = parent.GetNameOf(key);
            return item == null ? (parentName) : (string.Format(StringTable.LookupString(-1936661847), parentName, item));
        } else {
            return item == null ? (path) : (string.Format(StringTable.LookupString(-1936661847), path, item));
        }
    }
    /// <summary>
    /// The checks run in a fixed order. A null item returns 15 before the walker is touched, and
    /// the walker's folders and files return 34 and 33. Anything else, and every item when no
    /// walker exists, is classed by FileUtilities.GetFileKind on its trimmed text.
    /// </summary>
    public int GetIndexOf(object item) {
        if(item == null) {
            return 15;
        }
        IDirectoryWalker walker = EnsureLoader();
        if(walker != null) {
            if(walker.IsFolder(item)) {
                return 34;
            }
            if(walker.IsFile(item)) {
                return 33;
            }
        }
        return FileUtilities.GetFileKind(item.ToString().Trim());
    }
    /// <summary>
    /// File items that the walker reports get ArchiveBase.GetSystemDirectory(). Other items get the
    /// shell display name of GetPathOf(item), which passes null on when no walker is open.
    /// </summary>
    public string GetKeyOf(object item) {
        if(item == null) {
            return null;
        }
        IDirectoryWalker walker = EnsureLoader();
        if(walker != null && walker.IsFile(item)) {
            return ArchiveBase.GetSystemDirectory();
        }
        return FileUtilities.GetShellDisplayName(GetPathOf(item), true);
    }
    /// <summary>
    /// A null item returns null without raising the session event; otherwise the event fires after
    /// resolution with the item and its result, even when that result is null.
    /// </summary>
    public object Query(object item, int mode, IImageLoader imageLoader, ItemCallback onItem, ProcessCallback onProcess) {
        if(item == null) {
            return null;
        }
        object result = ResolveInner(item, mode, imageLoader, onItem, onProcess);
        // Handlers run synchronously on the caller's thread, so an exception from one stops Query
        // before it returns the result.
        if(sessionHandler != null) {
            sessionHandler(this, new KeyValueEventArgs(item, result));
        }
        return result;
    }
    protected object ResolveInner(object item, int mode, IImageLoader imageLoader, ItemCallback onItem, ProcessCallback onProcess) {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : (walker.Run(item, mode, imageLoader, onItem, onProcess));
    }
    /// <summary>
    /// Returns the selected entry name when one is set, otherwise the key given at construction.
    /// </summary>
    public object GetSource() {
        return currentEntry == null ? (key) : (currentEntry);
    }
    public string GetText() {
        return currentEntry;
    }
    public void SetText(string text) {
        currentEntry = text;
    }
    /// <summary>
    /// Reopens the walker after Refresh or Dispose released it; while opening keeps returning null,
    /// every call retries CreateLoader, parent query included.
    /// </summary>
    public IDirectoryWalker EnsureLoader() {
        if(loader == null) {
            loader = CreateLoader();
        }
        return loader;
    }
    /// <summary>
    /// With nothing selected this steps back to the parent, which is null at top level. Otherwise
    /// it normalizes currentEntry through the walker and returns this same instance instead of a
    /// new view.
    /// </summary>
    public IFileSet GetSubset() {
        if(currentEntry == null) {
            return parent;
        }
        IDirectoryWalker walker = EnsureLoader();
        if(walker == null) {
            return null;
        }
        currentEntry = walker.GetFullName(currentEntry);
        return this;
    }
    /// <summary>
    /// True whenever an entry is selected; with none selected it returns whether a parent exists,
    /// so only a top-level view with no selection gives false.
    /// </summary>
    public bool IsEmpty() {
        return currentEntry == null ? (parent != null) : (true);
    }
    /// <summary>
    /// Returns null for a null item, when no walker is open, or when an entry is neither a file nor
    /// readable, or is readable but matches none of the pattern sets.
    /// </summary>
    public IFileSet Filter(object item, ItemCallback onItem, ProcessCallback onProcess) {
        if(item == null) {
            return null;
        }
        IDirectoryWalker walker = EnsureLoader();
        if(walker == null) {
            return null;
        }
        string name = item.ToString();
        IFileSet result = null;
        // Selecting a file entry changes this instance's state and returns it, so no child view is
        // built.
        if(walker.IsFile(item)) {
            currentEntry = name;
            result = this;
        } else if(walker.IsReadable(item)) {
            // The pattern sets are tried in a fixed order and the first match wins, so a name that
            // matches both the image set and a later set becomes an OleResourceEntry. Each child
            // receives this as its parent and item as its key.
            if(FileUtilities.ContainsPatternMatch(name, ImageTypes.SupportedExtensions)) {
                result = new OleResourceEntry(this, path, name, item, onItem, onProcess);
            } else {
                if(FileUtilities.ContainsPatternMatch(name, SwfExtractorBase.SupportedExtensions)) {
                    result = new StorageContentView(this, path, name, item, onItem, onProcess);
                } else {
                    if(FileUtilities.ContainsPatternMatch(name, SupportedTypeNames)) {
                        result = new ResourceEntry2(this, name, item, onItem, onProcess);
                    } else {
                        if(FileUtilities.ContainsPatternMatch(name, BlobResource.SupportedExtensions)) {
                            result = new BlobResource(this, name, item, onItem, onProcess);
                        }
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Hands the whole batch and the target to the walker; false covers both a failed run and a
    /// walker that could not be opened.
    /// </summary>
    public bool TryApply(System.Collections.ICollection items, string target, ItemCallback onItem, ProcessCallback onProcess) {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (false) : (walker.TryRun(items, target, onItem, onProcess));
    }
    public string[] GetFileNames() {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : (walker.ListEntries());
    }
    public System.Collections.IDictionary GetProperties(object item) {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : (walker.GetMetadata(item));
    }
    /// <summary>
    /// Passes walker events on to the item callback; when none was given, the events are dropped.
    /// </summary>
    private void OnItem(object sender, FileEventArgs args) {
        if(itemCallback != null) {
            itemCallback(args);
        }
    }
    /// <summary>
    /// The disposed flag makes calls after the first do nothing. With disposing true the walker is
    /// closed and then the parent is disposed, so a chain of nested views is released from the
    /// innermost outward.
    /// </summary>
    protected virtual void Dispose5(bool disposing) {
        if(!disposed) {
            if(disposing) {
                ReleaseLoader();
                if(parent != null) {
                    parent.Dispose();
                }
            }
            disposed = true;
        }
    }
    protected virtual void ReleaseLoader() {
        IDirectoryWalker walker = loader;
        if(walker != null) {
            walker.Close();
            // A new delegate for the same method and target compares equal to the one added in
            // CreateLoader, so this removal detaches it.
            walker.RemoveItemListener(new ItemEventHandler(OnItem));
            loader = null;
        }
    }
    /// <summary>
    /// Only drops the walker and keeps currentEntry; the next member that needs the walker reopens
    /// the source through EnsureLoader.
    /// </summary>
    public void Refresh() {
        this.ReleaseLoader();
    }
    /// <summary>
    /// Finalization is suppressed after the managed release, so the finalizer's false path never
    /// runs for this instance.
    /// </summary>
    public void Dispose() {
        this.Dispose5(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Uses the same two-argument format as GetNameOf but always starts from path, never from the
    /// parent's name.
    /// </summary>
    public override string ToString() {
        return (currentEntry == null) ? (path) : string.Format(StringTable.LookupString(-1936661847), path, currentEntry);
    }
    public string GetRootPath() {
        return StringTable.LookupString(-1936485334);
    }
    /// <summary>
    /// Returns the walker's base path, or null when no walker could be opened.
    /// </summary>
    public object GetOwner() {
        IDirectoryWalker walker = EnsureLoader();
        return walker == null ? (null) : (walker.GetBasePath());
    }
    /// <summary>
    /// Virtual; this class always returns 6.
    /// </summary>
    public virtual int GetCount() {
        return 6;
    }
}
/// <summary>
/// Authorizes web calls with an OAuth2 token kept in the caller's token store. GetToken refreshes
/// an expired token, while CanAuthorize asks the user only when no token is stored.
/// </summary>
internal sealed class GoogleAuthenticator : IAuthorizationGate {
    private ITokenStore tokenStore;
    private IOAuthProvider authProvider;
    private IWebAuthorizer authorizer;
    public GoogleAuthenticator(ITokenStore tokenStore) {
        this.tokenStore = tokenStore;
        // The auth flow is built from four strings looked up in the table, and the header applier
        // is fixed; only the token store comes from the caller.
        authProvider = new GoogleAuthFlow(StringTable.LookupString(-1936616955), StringTable.LookupString(-1936616748), StringTable.LookupString(-1936616713), StringTable.LookupString(-1936616800));
        authorizer = new AuthHeaderApplier();
    }
    /// <summary>
    /// Returns null when there is no store, no token set or no stored token. An expired token is
    /// exchanged through its refresh token, and the new one is written back into the same token
    /// set. If the refresh returns null, null is returned and the expired token stays stored.
    /// </summary>
    private ZenviNex.OAuth2Token GetToken() {
        ZenviNex.OAuth2Token token = null;
        ZenviNex.TokensDto tokens = tokenStore == null ? (null) : (tokenStore.GetTokens());
        if(tokens != null) {
            token = tokens.GoogleToken;
        }
        if(token == null) {
            return null;
        }
        if(token.IsExpired) {
            token = authProvider.RequestToken(token.RefreshToken);
            if(token != null) {
                tokens.GoogleToken = token;
            }
        }
        return token;
    }
    /// <summary>
    /// Applies the token to the client and returns true; when no usable token exists the client is
    /// left untouched and false is returned.
    /// </summary>
    public bool CanAuthorizeClient(System.Net.WebClient client) {
        ZenviNex.OAuth2Token token = GetToken();
        if(token == null) {
            return false;
        }
        authorizer.ApplyToClient(client, token);
        return true;
    }
    /// <summary>
    /// Same as the client variant, but the token is applied to a single request.
    /// </summary>
    public bool CanAuthorizeRequest(System.Net.WebRequest request) {
        ZenviNex.OAuth2Token token = GetToken();
        if(token == null) {
            return false;
        }
        authorizer.ApplyToRequest(request, token);
        return true;
    }
    /// <summary>
    /// Does not check expiry: any stored token counts as authorized, and the dialog opens only when
    /// none is stored.
    /// </summary>
    public bool CanAuthorize(System.Windows.Forms.IWin32Window owner) {
        ZenviNex.OAuth2Token token = null;
        ZenviNex.TokensDto tokens = tokenStore == null ? (null) : (tokenStore.GetTokens());
        if(tokens != null) {
            token = tokens.GoogleToken;
        }
        // The using block disposes the dialog whatever its result; a cancel leaves token null, so
        // the method returns false.
        if(token == null) {
            using(AuthorizationDialog dialog = new AuthorizationDialog(authProvider)) {
                if(dialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK) {
                    // The dialog result is cast to IDictionary and read under a fixed key; a
                    // missing entry or a value of another type yields null through the as cast. A
                    // token from the dialog is saved only when a token set exists; otherwise it
                    // only decides the return value.
                    token = ((System.Collections.IDictionary) dialog.GetResult())[(object)(StringTable.LookupString(-1936616627))] as ZenviNex.OAuth2Token;
                    if(token != null && tokens != null) {
                        tokens.GoogleToken = token;
                    }
                }
            }
        }
        return token == null ? (false) : (true);
    }
}
