/*
 * Decides whether a type may be used by checking license attributes for each licensed class
 * against the current machine, user, process, clock and stored usage data. GetLicense first tries
 * a license kept in a static cache keyed by type. If no cached license passes, it reads attribute
 * sets, validates each class with GetExpirationLicense and issues licenses through IssueLicense
 * and CreateRuntimeLicense, which also fill the cache. Usage records go back to the registration
 * store, and attribute sets marked for persistence are saved through the license store. Error
 * messages are built from resource strings keyed by the class or the attribute values.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;

/// <summary>
/// Grants licenses for the licensed classes after checking their license attributes
/// against the stored usage data.
/// </summary>
internal sealed class ValidatingLicenseProvider: LicenseProvider {
    /// <summary>
    /// Each element is read as a StringPair by the loops in GetLicense, so any other element type
    /// makes those loops throw an InvalidCastException.
    /// </summary>
    private readonly ICollection licensedClasses;

    internal ValidatingLicenseProvider() {
        this.licensedClasses = new ArrayList();
    }

    internal ValidatingLicenseProvider(ICollection classes) {
        // The ArrayList constructor copies the elements, so later changes to the caller's
        // collection do not change which classes are licensed, and a null collection throws
        // ArgumentNullException.
        this.licensedClasses = new ArrayList(classes);
    }

    /// <summary>
    /// Computed once when the type is initialised and shared by both message formatters.
    /// </summary>
    private static readonly string resourceName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936355558));
    /// <summary>
    /// Static, so licenses issued by any provider instance are visible to every other instance for
    /// the life of the process.
    /// </summary>
    private static readonly LicenseCache sharedCache = new LicenseCache();

    /// <summary>
    /// Clears all the licenses granted at run time.
    /// </summary>
    internal static void ClearSharedCache() {
        // Because the cache is shared, the next GetLicense call for any type on any instance skips
        // the cached path and revalidates from the stored attribute sets.
        ValidatingLicenseProvider.sharedCache.Clear();
    }

    /// <summary>
    /// Create a license for a given type.
    /// </summary>
    /// <param name="type">
    /// The System.Type of the class to license.
    /// </param>
    internal ExecutionContext CreateLicense(Type type) {
        return new ExecutionContext(this, type);
    }

    /// <summary>
    /// Create a run-time license for a given type, reusing a license already
    /// granted for that type when it is still valid.
    /// </summary>
    /// <param name="context">
    /// A LicenseContext object that can be used to obtain the license key.
    /// </param>
    /// <param name="type">
    /// The System.Type of the class to license.
    /// </param>
    /// <param name="instance">
    /// An instance of the object to license. This parameter can be a null reference.
    /// </param>
    /// <param name="allowExceptions">
    /// true if an exception should be thrown when 
    /// the component cannot be granted a license; otherwise, false.
    /// </param>
    /// <returns>
    /// The granted license, or null.
    /// </returns>
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
        // The variable stays null along every path shown, so the exception receives null for it.
        string missingKey = null;
        IDictionary attributes = null;
        ExecutionContext license = null;
        ExecutionContext hlicense = null;
        // Collects one usage record per class that passed validation, and it is handed to the
        // registration store at the end even when it stays empty.
        IDictionary userLicenses = new Hashtable();
        IDictionary grps = null;
        // Filled only by IssueLicense for attribute sets whose license type includes the Persist
        // flag.
        IDictionary persistData = new Hashtable();
        IDictionary licenseErrors = new Hashtable();

        ISettingsCollection store = RegistrationStore.Create(type);
        IDictionary typeLicenses = store.GetDictionary();
        LicenseCache cache = sharedCache;
        // A cached license is reused only if its attributes still name one of the licensed classes
        // and still pass every validation check. If none do, the license stays null and the full
        // issuing path below runs as though nothing were cached.
        hlicense = cache.Find(type);
        if (hlicense != null) {
            attributes = hlicense.GetAttributes();
            DocumentMetadata comp;
            foreach (StringPair classInfo in licensedClasses) {
                // On this path the run count is not incremented, so a cached license does not use
                // up a run limit.
                if (MatchesLicenseAttributes(classInfo, attributes) && GetExpirationLicense(context, classInfo, typeLicenses, attributes) == null) {
                    comp = typeLicenses[classInfo] as DocumentMetadata;
                    if (comp == null) {
                        comp = new DocumentMetadata();
                    }
                    userLicenses[classInfo] = comp;
                    // When several classes match, every pass assigns the same cached object, so
                    // the result is unaffected by which class matched last.
                    license = hlicense;
                }
            }
        }

        if (license == null) {
            LicenseStore context2 = new LicenseStore(context, type);
            IPropertyMap propertyMap = null;
            // In run-time mode the license store is read first. In design-time mode, or when it
            // returns nothing, the attribute sets are built for the type instead.
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                grps = context2.GetAll();
            }
            if (grps == null) {
                propertyMap = LicenseManager.CreateForType(type);
                grps = propertyMap.GetAll();
            }
            if (grps != null) {
                foreach (StringPair classInfo in licensedClasses) {
                    attributes = grps[classInfo] as IDictionary;
                    // A class missing from the attribute sets gives null attributes, and
                    // IssueLicense then records an error for that class instead of issuing a
                    // license.
                    hlicense = IssueLicense(context, type, classInfo, typeLicenses, persistData, attributes, licenseErrors);
                    if (hlicense != null) {
                        DocumentMetadata comp = typeLicenses[classInfo] as DocumentMetadata;
                        if (comp == null) {
                            comp = new DocumentMetadata();
                        }
                        // Counts this run against any run limit. For example, with a limit of 5
                        // and a stored count of 4, validation passes and the count becomes 5, so
                        // the next uncached call fails.
                        comp.SetRunCount(comp.GetRunCount() + 1);
                        userLicenses[classInfo] = comp;
                        // If several classes validate, the license for the last one is returned,
                        // and it is also the one left in the cache, because IssueLicense
                        // overwrites the cache entry for the type.
                        license = hlicense;
                    }
                }
                if (persistData.Count > 0) {
                    // Saved only when at least one issued license asked for persistence, so runs
                    // with nothing to persist do not write to the store.
                    context2.SaveLicenses(persistData);
                }
            }
        }

        // Writes the updated usage records back whether or not a license was granted.
        store.LoadFrom(userLicenses);
        if (license == null) {
            // An exception is raised only when the caller allows it and the issuing path recorded
            // at least one error. Otherwise a failed check returns null.
            if (allowExceptions && licenseErrors.Count != 0) {
                throw new LicenseValidationException(type, instance, missingKey, grps, licenseErrors);
            }
        }
        return license;
    }

    private ExecutionContext IssueLicense(LicenseContext context, Type type, StringPair classInfo, IDictionary licenseData, IDictionary persistData, IDictionary attributes, IDictionary licenseErrors) {
        // A null result means every check passed. For null attributes a message is returned, so
        // CreateRuntimeLicense and the Contains calls below never receive null attributes.
        string expired = GetExpirationLicense(context, classInfo, licenseData, attributes);
        if (expired == null) {
            ExecutionContext license = CreateRuntimeLicense(type, classInfo, licenseData, attributes);
            // Replaces any license already cached for this type, so later GetLicense calls can
            // reuse it.
            sharedCache.Add(type, license);
            if (attributes.Contains(StringTable.LookupString(-1936488781))) {
                // The raw attribute value is turned into the flags enum, so combined flag values
                // keep every bit they carry.
                ZenviNex.LicenseType mode = (ZenviNex.LicenseType)Enum.ToObject(typeof(ZenviNex.LicenseType), attributes[StringTable.LookupString(-1936488781)]);

                if ((mode & ZenviNex.LicenseType.Persist) == ZenviNex.LicenseType.Persist) {
                    persistData[classInfo] = attributes;
                }
            }
            return license;
        }
        // Keyed by class, so a second failure for the same class overwrites the first message.
        licenseErrors[classInfo] = expired;
        return null;
    }

    /// <summary>
    /// Create a license for a type, with an expiration date when the license attributes define a trial period.
    /// </summary>
    /// <param name="type">
    /// The System.Type of the class to license.
    /// </param>
    /// <param name="classInfo">
    /// The class to license.
    /// </param>
    /// <param name="licenseData">
    /// A IDictionary object that contains the stored usage data.
    /// </param>
    /// <param name="attributes">
    /// A IDictionary object that contains the license attributes.
    /// </param>
    internal ExecutionContext CreateRuntimeLicense(Type type, StringPair classInfo, IDictionary licenseData, IDictionary attributes) {
        // The day count is converted to a short, so a value outside that range makes
        // Convert.ToInt16 throw. A count of zero, or no count at all, gives a license with no
        // expiry.
        if (attributes.Contains(StringTable.LookupString(-1936488646))) {
            short days = Convert.ToInt16(attributes[StringTable.LookupString(-1936488646)]);
            if (days != 0) {

                if (attributes.Contains(StringTable.LookupString(-1936488500))) {
                    DateTime dt = Convert.ToDateTime(attributes[StringTable.LookupString(-1936488500)]);
                    // The expiry is counted from the issue date in the attributes when there is
                    // one. For example, an issue date ten days ago with a 30-day count expires in
                    // twenty days.
                    return new LicenseInfo(this, type, attributes, dt.AddDays(days));
                }
                else {
                    DocumentMetadata item = licenseData[classInfo] as DocumentMetadata;
                    if (item == null) {
                        // With no stored usage record, the count starts from now.
                        return new LicenseInfo(this, type, attributes, System.DateTime.Now.AddDays(days));
                    }
                    else {
                        // With a stored usage record, the count starts from the recorded install
                        // date, so a reinstall that keeps the record does not reset the period.
                        return new LicenseInfo(this, type, attributes, item.GetInstallDate().AddDays(days));
                    }
                }
            }
        }
        return new ExecutionContext(this, type, attributes);
    }

    /// <summary>
    /// Applies the same two class comparisons as the start of GetExpirationLicense but gives only a
    /// yes or no. It lets the cached path discard a license issued for a different class.
    /// </summary>
    private static bool MatchesLicenseAttributes(StringPair classInfo, IDictionary attributes) {
        if (attributes != null) {
            if (attributes.Contains(StringTable.LookupString(-1936630664))) {
                string name = Convert.ToString(attributes[StringTable.LookupString(-1936630664)]);
                // An absent key, or a value that converts to null, does not restrict the match.
                if ((name != null) && (name != classInfo.GetFirst())) {
                    return false;
                }
            }
            if (attributes.Contains(StringTable.LookupString(-1936630762))) {
                string hashed = Convert.ToString(attributes[StringTable.LookupString(-1936630762)]);
                if ((hashed != null) && (hashed != classInfo.GetSecond())) {
                    return false;
                }
            }
            return true;
        }
        // Null attributes never match, so a cached license without attributes is never reused.
        return false;
    }

    private static int GetEnvironmentCounter() {
        // Reads the static Environment property named by the same key as the limit check in
        // GetExpirationLicense, when that property can be read, and otherwise falls back to the
        // page size.
        if (ZenviNex.PropertyUtilities.IsStaticReadable(typeof (Environment), StringTable.LookupString(-1936488580))) {
            return (int) ZenviNex.PropertyUtilities.GetStaticProperty(typeof (Environment), StringTable.LookupString(-1936488580));
        }
        else {
            return (int)FileUtilities.GetPageSize();
        }
    }

    /// <summary>
    /// Checks the license attributes of a class against the current environment and the stored usage data.
    /// </summary>
    /// <param name="context">
    /// The license context.
    /// </param>
    /// <param name="classInfo">
    /// The class to license.
    /// </param>
    /// <param name="usage">
    /// A IDictionary object that contains the stored usage data.
    /// </param>
    /// <param name="licenseData">
    /// A IDictionary object that contains the license attributes.
    /// </param>
    /// <returns>
    /// A string describing the error, or null when the license is valid.
    /// </returns>
    private static string GetExpirationLicense(LicenseContext context, StringPair classInfo, IDictionary usage, IDictionary licenseData) {
        // The checks run in a fixed order and the first failure decides the message: class
        // identity, usage mode, environment limit, platform, machine, user, process, stored
        // version fields, run limit and then the day-based period.
        if (licenseData == null) {
            return FormatClassMessage(-1936354878, classInfo);
        }

        if (licenseData.Contains(StringTable.LookupString(-1936630664))) {
            string assembly = Convert.ToString(licenseData[StringTable.LookupString(-1936630664)]);
            if (assembly != null && assembly != classInfo.GetFirst()) {
                return FormatClassMessage(-1936354859, classInfo);
            }
        }
        if (licenseData.Contains(StringTable.LookupString(-1936630762))) {
            string strongName = Convert.ToString(licenseData[StringTable.LookupString(-1936630762)]);
            if (strongName != null && strongName != classInfo.GetSecond()) {
                return FormatClassMessage(-1936354838, classInfo);
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488781))) {
            ZenviNex.LicenseType licenseMode = (ZenviNex.LicenseType)Enum.ToObject(typeof(ZenviNex.LicenseType), licenseData[StringTable.LookupString(-1936488781)]);
            // Modes other than design time and run time are not checked against the flags.
            switch (context.UsageMode) {
                case LicenseUsageMode.Designtime:
                    if ((licenseMode & ZenviNex.LicenseType.Designtime) != ZenviNex.LicenseType.Designtime) {
                        return FormatAttributeMessage(-1936354930, licenseData);
                    }
                    break;
                case LicenseUsageMode.Runtime:
                    if ((licenseMode & ZenviNex.LicenseType.Runtime) != ZenviNex.LicenseType.Runtime) {
                        return FormatAttributeMessage(-1936354930, licenseData);
                    }
                    break;
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488580))) {
            int limit = Convert.ToInt32(licenseData[StringTable.LookupString(-1936488580)]);
            // A limit of zero disables the check. Otherwise only a counter above the limit fails,
            // so with a limit of 4 a counter of 4 passes and 5 fails.
            if (limit != 0) {
                int current = GetEnvironmentCounter();
                if (current > limit) {
                    return FormatAttributeMessage(-1936354905, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488639))) {
            string osLevel = Convert.ToString(licenseData[StringTable.LookupString(-1936488639)]);
            if (osLevel != null) {
                PlatformID platform = System.Environment.OSVersion.Platform;
                // This is a prefix match on the PlatformID name, so a value of Win32 accepts
                // Win32NT as well as Win32Windows.
                if (!platform.ToString().StartsWith(osLevel)) {
                    return FormatAttributeMessage(-1936354885, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488624))) {
            string machineName = Convert.ToString(licenseData[StringTable.LookupString(-1936488624)]);
            if (machineName != null && machineName != System.Environment.MachineName) {
                return FormatAttributeMessage(-1936355755, licenseData);
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936661786))) {
            string userName = Convert.ToString(licenseData[StringTable.LookupString(-1936661786)]);
            if (userName != null && userName != System.Environment.UserName) {
                return FormatAttributeMessage(-1936355734, licenseData);
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488594))) {
            string processName = Convert.ToString(licenseData[StringTable.LookupString(-1936488594)]);
            if (processName != null && processName != ZenviNex.ApplicationUtilities.GetProcessName()) {
                return FormatAttributeMessage(-1936355836, licenseData);
            }
        }

        // The stored usage record for the class is shared by the version, run and date checks
        // below. If a version or run limit is set, a missing record counts as a failure.
        DocumentMetadata item = usage[classInfo] as DocumentMetadata;

        if (licenseData.Contains(StringTable.LookupString(-1936629838))) {
            string majorVersion = Convert.ToString(licenseData[StringTable.LookupString(-1936629838)]);
            if (majorVersion != null) {
                if (item == null) {
                    return FormatAttributeMessage(-1936355811, licenseData);
                }
                // A stored value of null and a stored value that differs get different messages,
                // and the same pattern repeats for the minor version and the revision.
                if (majorVersion != item.GetMajorVersion()) {
                    if (item.GetMajorVersion() == null) {
                        return FormatAttributeMessage(-1936355811, licenseData);
                    }
                    return FormatAttributeMessage(-1936355800, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936630717))) {
            string minorVersion = Convert.ToString(licenseData[StringTable.LookupString(-1936630717)]);
            if (minorVersion != null) {
                if (item == null) {
                    return FormatAttributeMessage(-1936355648, licenseData);
                }
                if (minorVersion != item.GetMinorVersion()) {
                    if (item.GetMinorVersion() == null) {
                        return FormatAttributeMessage(-1936355648, licenseData);
                    }
                    return FormatAttributeMessage(-1936355623, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936630694))) {
            string revision = Convert.ToString(licenseData[StringTable.LookupString(-1936630694)]);
            if (revision != null) {
                if (item == null) {
                    return FormatAttributeMessage(-1936355589, licenseData);
                }
                if (revision != item.GetRevision()) {
                    if (item.GetRevision() == null) {
                        return FormatAttributeMessage(-1936355589, licenseData);
                    }
                    return FormatAttributeMessage(-1936355692, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488695))) {
            int maxRuns = Convert.ToInt32(licenseData[StringTable.LookupString(-1936488695)]);
            if (maxRuns != 0) {
                if (item == null) {
                    return FormatAttributeMessage(-1936355670, licenseData);
                }
                // The run is refused once the stored count reaches the limit, because GetLicense
                // adds one only after this check passes.
                if (item.GetRunCount() >= maxRuns) {
                    return FormatAttributeMessage(-1936355655, licenseData);
                }
            }
        }

        if (licenseData.Contains(StringTable.LookupString(-1936488646))) {
            short days = Convert.ToInt16(licenseData[StringTable.LookupString(-1936488646)]);
            if (days != 0) {
                // A current time earlier than the last recorded run is treated as an error, which
                // catches a clock moved backwards.
                if (item != null && System.DateTime.Now < item.GetLastRunDate()) {
                    return FormatAttributeMessage(-1936355503, licenseData);
                }
                if (licenseData.Contains(StringTable.LookupString(-1936488666))) {
                    DateTime startDate = Convert.ToDateTime(licenseData[StringTable.LookupString(-1936488666)]);
                    if (System.DateTime.Now < startDate) {
                        return FormatAttributeMessage(-1936355477, licenseData);
                    }
                }
                if (licenseData.Contains(StringTable.LookupString(-1936488500))) {
                    DateTime issueDate = Convert.ToDateTime(licenseData[StringTable.LookupString(-1936488500)]);
                    // With an issue date present, the period runs from that date, matching how
                    // CreateRuntimeLicense sets the expiry.
                    if (System.DateTime.Now > issueDate.AddDays(days)) {
                        return FormatAttributeMessage(-1936355463, licenseData);
                    }
                    if (licenseData.Contains(StringTable.LookupString(-1936488661))) {
                        DateTime endDate = Convert.ToDateTime(licenseData[StringTable.LookupString(-1936488661)]);
                        // This branch compares the issue date, not the current time, with the end
                        // date.
                        if (issueDate > endDate) {
                            return FormatAttributeMessage(-1936355573, licenseData);
                        }
                    }
                }
                else if (item == null) {
                    if (licenseData.Contains(StringTable.LookupString(-1936488661))) {
                        DateTime endDate = Convert.ToDateTime(licenseData[StringTable.LookupString(-1936488661)]);
                        // Without an issue date or a usage record, only the end date limits use,
                        // because no start point exists for counting days.
                        if (System.DateTime.Now > endDate) {
                            return FormatAttributeMessage(-1936355573, licenseData);
                        }
                    }
                }
                else {
                    // With a usage record but no issue date, the period runs from the recorded
                    // install date, and an install date after the end date also fails.
                    if (System.DateTime.Now > item.GetInstallDate().AddDays(days)) {
                        return FormatAttributeMessage(-1936355463, licenseData);
                    }
                    if (licenseData.Contains(StringTable.LookupString(-1936488661))) {
                        DateTime endDate = Convert.ToDateTime(licenseData[StringTable.LookupString(-1936488661)]);
                        if (item.GetInstallDate() > endDate) {
                            return FormatAttributeMessage(-1936355573, licenseData);
                        }
                    }
                }
            }
        }
        return null;
    }

    private static string FormatClassMessage(int messageId, StringPair classInfo) {
        object[] argList = new object[2];
        argList[0] = classInfo.GetFirst();
        argList[1] = classInfo.GetSecond();
        // The message gets the two parts of the class pair as its arguments.
        return ZenviNex.ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(messageId), argList);
    }

    private static string FormatAttributeMessage(int messageId, IDictionary licenseData) {
        // Two of the three values come from the same keys as the class comparisons, so a message
        // can name the licensed class taken from the attributes themselves.
        object[] argList = new object[3];
        argList[0] = licenseData[StringTable.LookupString(-1936630664)];
        argList[1] = licenseData[StringTable.LookupString(-1936630762)];
        argList[2] = licenseData[StringTable.LookupString(-1936630749)];
        return ZenviNex.ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(messageId), argList);
    }

    /// <summary>
    /// Holds at most one license per type, and adding a license for a type replaces the earlier
    /// one.
    /// </summary>
    private sealed class LicenseCache {
        private readonly IDictionary entries;

        internal LicenseCache() {
            // HybridDictionary gives null for a missing key, so Find can cast the lookup result
            // directly.
            entries = new HybridDictionary();
        }

        internal void Add(Type type, ExecutionContext license) {
            if (type == null) {
                throw new ArgumentNullException(StringTable.LookupString(-1936355019));
            }
            if (license == null) {
                throw new ArgumentNullException(StringTable.LookupString(-1936521004));
            }
            // Assignment through the indexer replaces an existing entry instead of throwing on a
            // duplicate key.
            entries[type] = license;
        }

        internal ExecutionContext Find(Type type) {
            if (type == null) {
                throw new ArgumentNullException(StringTable.LookupString(-1936355019));
            }
            // An empty cache returns early. A missing type in a non-empty cache also yields null
            // through the indexer.
            if (entries.Count == 0) {
                return null;
            }
            return (ExecutionContext)entries[type];
        }

        internal void Remove(Type type) {
            if (type == null) {
                throw new ArgumentNullException(StringTable.LookupString(-1936355019));
            }
            // Removing a type that is not present does nothing.
            entries.Remove(type);
        }

        internal void Clear() {
            // Reached through ClearSharedCache and empties the cache for every provider instance.
            entries.Clear();
        }
    }
}
