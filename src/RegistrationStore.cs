/*
 * Keeps per-version registration records for one product in a RegistrationDataSet, which is read
 * and written through a lazily built, cached chain of settings providers. Each public read or
 * write loads the whole set for productName and finds, or creates, the row keyed by the two halves
 * of a StringPair. Writes save the whole set back. Rows are filled from DocumentMetadata plus
 * machine, user, process and public-key details taken at write time, and are read back as
 * DocumentMetadata. SetItem notifies listeners added through AddChangeListener, and SetName
 * exports one row to a separate signed store.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.Schema;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

using ZenviNex;

#region class RegistrationStore

internal sealed class RegistrationStore : ISettingsCollection, IDisposable
{
	private readonly string processName;
	private readonly string productName;
	private readonly string appPath;
	private readonly string keyStoreName;
	/// <summary>
	/// Filled on the first call to GetPublicKey and reused after that.
	/// </summary>
	private string publicKey;
	private readonly Type appType;
	/// <summary>
	/// Built once by CreateDefaultSettingsProvider and shared by every read and write.
	/// </summary>
	private ISettingsProvider registrationProvider;
	private static readonly string[] ignoreProperties = new string[] {
		StringTable.LookupString(-1936489807)
	};
	private RequestHandler providerRegistered;

	public RegistrationStore(string productName, string keyStoreName, 
		string appPath, string processName, Type appType)
	{
		this.productName = productName;
		this.keyStoreName = keyStoreName;
		this.appPath = appPath;
		this.processName = processName;
		this.appType = appType;
	}

	/// <summary>
	/// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
	/// combined handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddChangeListener(RequestHandler handler)
	{
		this.providerRegistered = (RequestHandler)Delegate.Combine(this.providerRegistered, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveChangeListener(RequestHandler handler)
	{
		this.providerRegistered = (RequestHandler)Delegate.Remove(this.providerRegistered, handler);
	}

	/// <summary>
	/// Reads a text resource from appType's assembly, under the RegistrationDataSet namespace, at
	/// the path derived from productName. Returns null when appType is null or the path does not
	/// exist. SetName uses the result as exchange-key XML.
	/// </summary>
	private string GetExecutingNameSpaceData(string name)
	{
		string nameSpaceData = null;

		if(this.appType != null) {
			Assembly srcAssembly = this.appType.Assembly;

			string ns = typeof(RegistrationDataSet).Namespace;

			IStorageProvider storageProvider = 
				new AssemblyStorageProvider(srcAssembly, ns, name);

			string nameSpacePath = storageProvider.GetPath(this.productName);

			if(storageProvider.PathExists(nameSpacePath)) {
				using (Stream stream = storageProvider.CreateInputStream(nameSpacePath)) {
					using (StreamReader reader = new StreamReader(stream)) {
						nameSpaceData = reader.ReadToEnd();
					}
				}
			}
		}
		return nameSpaceData;
	}

	/// <summary>
	/// Loads an XSD resource from srcType's assembly and namespace, and a null name falls back to
	/// the type's name. Returns null when srcType is null or the resource is absent. XmlSchema.Read
	/// gets no validation handler, so a malformed schema throws.
	/// </summary>
	private static XmlSchema GetXmlSchema(Type srcType, string name)
	{
		XmlSchema xmlSchema = null;

		if(srcType != null) {

			Assembly srcAssembly = srcType.Assembly;

			IStorageProvider storageProvider = 
				new AssemblyStorageProvider(srcAssembly, srcType.Namespace, StringTable.LookupString(-1936355178));

			if(name == null) {
				name = srcType.Name;
			}

			string xsdPath = storageProvider.GetPath(name);
			if(storageProvider.PathExists(xsdPath)) {
				using (Stream stream = storageProvider.CreateInputStream(xsdPath)) {
					xmlSchema = XmlSchema.Read(stream, null);
				}
			}
		}

		return xmlSchema;
	}

	private static ISettingsProvider CreateDataSetSettingsProvider(IXmlDocumentSettingsProvider registrationProvider)
	{
		return new XmlDataSetSettingsProvider(registrationProvider);
	}

	/// <summary>
	/// Builds the stack from the inside out: a serializer over storageProvider, then encryption
	/// with the exchange key and a Rijndael key provider constructed with 256, then schema
	/// validation, then signing as the outermost layer. A null exchangeProvider falls back to an
	/// RSA exchange provider for appPath.
	/// </summary>
	private IXmlDocumentSettingsProvider CreateEncryptedXmlDocumentSettingsProvider(
		IStorageProvider storageProvider, IAsymmetricAlgorithmProvider exchangeProvider, bool isSigned)
	{
		XmlSchema[] schemas = new XmlSchema[] {
			GetXmlSchema(typeof(RegistrationDataSet), StringTable.LookupString(-1936355166)), 
			GetXmlSchema(typeof(RegistrationDataSet), null)
		};

		IAsymmetricAlgorithmProvider signKeyProvider = 
			new RsaKeySignatureProvider(this.appPath);
		IXmlDocumentSettingsProvider serializingProvider = 
			new XmlDocumentSettingsProvider(storageProvider);

		IAsymmetricAlgorithmProvider exchangeKeyProvider = 
			exchangeProvider;

		if(exchangeKeyProvider == null) {
			exchangeKeyProvider = new RsaKeyExchangeProvider(this.appPath);
		}

		ISymmetricAlgorithmProvider dataKeyProvider = 
			new RijndaelManagedKeyProvider(256);
		IXmlDocumentSettingsProvider encryptingProvider = 
			new EncryptedXmlDocumentSettingsProvider(serializingProvider, 
				exchangeKeyProvider, dataKeyProvider, 
				this.keyStoreName, ignoreProperties, false);

		IXmlDocumentSettingsProvider validatingProvider = 
			new ValidatingXmlNodeSettingsProvider(encryptingProvider, schemas);

		// True/False indicating whether signature is required
		return new SignedXmlDocumentSettingsProvider(
			validatingProvider, signKeyProvider, null, ignoreProperties, isSigned);
	}

	/// <summary>
	/// When processName is set, records go in a subdirectory named after it under appPath.
	/// Otherwise they go directly under appPath. This default store does not require a signature.
	/// </summary>
	private ISettingsProvider CreateDefaultSettingsProvider()
	{
		if(this.registrationProvider == null) {
			string directory = this.appPath;

			if(this.processName != null) {
				directory = Path.Combine(this.appPath, this.processName);
			}

			// We are using user profile for now
			IStorageProvider storageProvider = new FileStorageProvider(
				directory, ApplicationUtilities.GetUserAppDataLocation(), StringTable.LookupString(-1936617247));
			IXmlDocumentSettingsProvider encryptingProvider = 
				this.CreateEncryptedXmlDocumentSettingsProvider(storageProvider, null, false);

			this.registrationProvider = CreateDataSetSettingsProvider(encryptingProvider);
		}
		return this.registrationProvider;
	}

	/// <summary>
	/// ToXmlString(false) exports only the public RSA parameters, and the algorithm is disposed
	/// right after.
	/// </summary>
	private string GetPublicKey()
	{
		if(publicKey == null) {
			IAsymmetricAlgorithmProvider exchangeKeyProvider = 
				new RsaKeyExchangeProvider(this.appPath);
			using (AsymmetricAlgorithm algorithm = exchangeKeyProvider.GetAsymmetricAlgorithm()) {
				publicKey = algorithm.ToXmlString(false);
			}
		}
		return this.publicKey;
	}

	/// <summary>
	/// Merges many entries with one load and one save, and unlike SetItem it raises no
	/// notification. An empty dictionary returns before any storage access. Keys that are not a
	/// StringPair are skipped, and a value that is not DocumentMetadata becomes null, so the row
	/// still gets the environment fields.
	/// </summary>
	public void LoadFrom(IDictionary entries)
	{
		if(entries.Count == 0) {
			return;
		}

		ISettingsProvider provider = this.CreateDefaultSettingsProvider();

		RegistrationDataSet set = provider.GetSettings(
			typeof(RegistrationDataSet), this.productName) as RegistrationDataSet;
		if(set != null) {
			foreach(DictionaryEntry entry in entries) {
				StringPair version = entry.Key as StringPair;
				if(version != null) {
					DocumentMetadata data = entry.Value as DocumentMetadata;

					RegistrationDataSet.RegistrationRow row = 
						set.Registration.GetRegistrationRow(version.GetFirst(), version.GetSecond());
					if(row == null) {
						row = set.Registration.NewRegistrationRow();
						row.ProductName = version.GetFirst();
						row.ProductVersion = version.GetSecond();

						this.LoadRegistrationData(row, data);

						set.Registration.AddRegistrationRow(row);
					} else {
						this.LoadRegistrationData(row, data);
					}
				}
			}

			// Reached only when the set loaded, so nothing is written otherwise.
			this.CreateDefaultSettingsProvider().SetSettings(
				typeof(RegistrationDataSet), this.productName, set);
		}
	}

	/// <summary>
	/// processName is kept only when the current process name equals a looked-up name, compared
	/// case-insensitively with the invariant culture. For example, a name differing only in letter
	/// case still matches. Any other process stores without the subdirectory.
	/// </summary>
	public static RegistrationStore Create(Type appType)
	{
		string processName = ApplicationUtilities.GetProcessName();
		string expectedName = StringTable.LookupString(-1936355145);

		if(string.Compare(expectedName, processName, true, CultureInfo.InvariantCulture) != 0) {
			processName = null;
		}

		string productName = appType.Assembly.GetName().Name;

		return new RegistrationStore(productName, ApplicationUtilities.GetKeyInfoName(appType), 
			ApplicationUtilities.GetApplicationKeyName(appType), processName, appType);
	}

	public void Reset()
	{
	}

	public void Dispose()
	{
	}

	/// <summary>
	/// Reads a static Environment property by name through reflection when it is readable,
	/// converting it with the invariant culture. Otherwise it returns FileUtilities.GetPageSize()
	/// as an int.
	/// </summary>
	private static int GetNumberOfProcessors()
	{
		if(PropertyUtilities.IsStaticReadable(typeof(System.Environment), StringTable.LookupString(-1936488580))) {
			return Convert.ToInt32(PropertyUtilities.GetStaticProperty(typeof(System.Environment), StringTable.LookupString(-1936488580)), 
				CultureInfo.InvariantCulture);
		}

		return (int)FileUtilities.GetPageSize();
	}

	/// <summary>
	/// Copies the supplied fields only when data is not null. It always overwrites the platform,
	/// machine, user, process, processor count, key name and public key.
	/// </summary>
	private void LoadRegistrationData(RegistrationDataSet.RegistrationRow row, DocumentMetadata data)
	{
		if(data != null) {
			row.RegistrationName = data.RegistrationName;
			row.Organization = data.Organization;
			row.ProductKey = data.ProductKey;
			row.Created = data.Created;
			row.Registered = data.Registered;
			row.UsageCount = data.UsageCount;
		}
		row.Platform = Environment.OSVersion.Platform.ToString();
		row.MachineName = Environment.MachineName;
		row.UserName = Environment.UserName;
		row.ProcessName = ApplicationUtilities.GetProcessName();
		row.ProcessorCount = GetNumberOfProcessors();
		row.KeyName = this.keyStoreName;
		row.KeyValue = GetPublicKey();

		// Changed only moves forward: a null value takes now, and an existing value is replaced
		// only when now is later. For example, a stored time ahead of the local clock is kept.
		DateTime now = DateTime.Now;
		if(row.IsChangedNull()) { 
			row.Changed = now;
		} else {
			if(now > row.Changed) {
				row.Changed = now;
			}
		}
	}

	/// <summary>
	/// Copies one stored row into a new data set and writes it under propertyName through a fresh
	/// provider stack. That stack uses a FileStorageProvider made with no arguments, an exchange
	/// key from the assembly resource, and a required signature. Nothing is written when version is
	/// null, the set fails to load, or no row matches.
	/// </summary>
	public void SetName(
		StringPair version, string propertyName)
	{
		IStorageProvider storageProvider = new FileStorageProvider();
		if(version != null) {
			ISettingsProvider provider = this.CreateDefaultSettingsProvider();

			RegistrationDataSet set = provider.GetSettings(
				typeof(RegistrationDataSet), this.productName) as RegistrationDataSet;
			if(set != null) {
				RegistrationDataSet.RegistrationRow row = 
					set.Registration.GetRegistrationRow(version.GetFirst(), version.GetSecond());

				if(row != null) {
					using (RegistrationDataSet clonSet = new RegistrationDataSet()) {
						RegistrationDataSet.RegistrationRow clonRow = 
							clonSet.Registration.NewRegistrationRow();

						// Only non-null columns are copied, so null source columns keep the new
						// row's defaults.
						foreach(System.Data.DataColumn column in row.Table.Columns) {
							if(row.IsNull(column) == false) {
								clonRow[column.ColumnName] = row[column];
							}
						}
						clonSet.Registration.AddRegistrationRow(clonRow);

						string exchangeKeyValue = this.GetExecutingNameSpaceData(StringTable.LookupString(-1936355534));

						IAsymmetricAlgorithmProvider exchangeKeyProvider = 
							new RsaKeyXmlProvider(exchangeKeyValue);
						IXmlDocumentSettingsProvider encryptingProvider = 
							this.CreateEncryptedXmlDocumentSettingsProvider(storageProvider, 
								exchangeKeyProvider, true);

						ISettingsProvider dataSetProvider = CreateDataSetSettingsProvider(encryptingProvider);
						dataSetProvider.SetSettings(typeof(RegistrationDataSet), 
							propertyName, clonSet);
					}
				}
			}
		}
	}

	#region ISettingsCollection Members

	/// <summary>
	/// Returns null when version is null, the set fails to load, or no row matches.
	/// </summary>
	public DocumentMetadata GetItem(StringPair version)
	{
		if(version != null) {
			ISettingsProvider provider = this.CreateDefaultSettingsProvider();

			RegistrationDataSet set = provider.GetSettings(
				typeof(RegistrationDataSet), this.productName) as RegistrationDataSet;
			if(set != null) {
				RegistrationDataSet.RegistrationRow row = 
					set.Registration.GetRegistrationRow(version.GetFirst(), version.GetSecond());
				if(row != null) {
					return CreateRegistrationData(row);
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Finds or creates one row, saves the whole set, and then notifies listeners with the supplied
	/// data rather than the stored row. Nothing is saved or raised when version is null or the set
	/// fails to load.
	/// </summary>
	public void SetItem(StringPair version, DocumentMetadata data)
	{
		if(version != null) {
			ISettingsProvider provider = this.CreateDefaultSettingsProvider();

			RegistrationDataSet set = provider.GetSettings(
				typeof(RegistrationDataSet), this.productName) as RegistrationDataSet;
			if(set != null) {
				RegistrationDataSet.RegistrationRow row = 
					set.Registration.GetRegistrationRow(version.GetFirst(), version.GetSecond());
				if(row == null) {
					row = set.Registration.NewRegistrationRow();
					row.ProductName = version.GetFirst();
					row.ProductVersion = version.GetSecond();

					this.LoadRegistrationData(row, data);

					set.Registration.AddRegistrationRow(row);
				} else {
					this.LoadRegistrationData(row, data);
				}

				this.CreateDefaultSettingsProvider().SetSettings(
					typeof(RegistrationDataSet), this.productName, set);

				// Runs only after SetSettings returns, so a save that throws skips the
				// notification.
				if(this.providerRegistered != null) {
					this.providerRegistered(this, 
						new NodeEventArgs(version, data));
				}
			}
		}
	}

	/// <summary>
	/// Returns a new Hashtable with one entry per row, keyed by a fresh StringPair. The table is
	/// empty when the set fails to load.
	/// </summary>
	public IDictionary GetDictionary()
	{
		IDictionary result = new Hashtable();
		ISettingsProvider provider = this.CreateDefaultSettingsProvider();

		RegistrationDataSet set = provider.GetSettings(
			typeof(RegistrationDataSet), this.productName) as RegistrationDataSet;
		if(set != null) {
			foreach(RegistrationDataSet.RegistrationRow row in set.Registration.Rows) {

				StringPair version =
					new StringPair(row.ProductName, row.ProductVersion);

				result[version] = CreateRegistrationData(row);
			}
		}

		return result;
	}

	/// <summary>
	/// Registered and UsageCount are read only when they are not null, and the constructor overload
	/// is chosen to match.
	/// </summary>
	private static DocumentMetadata CreateRegistrationData(RegistrationDataSet.RegistrationRow row)
	{
		DocumentMetadata result;
		if(row.IsRegisteredNull() == false) {
			result = new DocumentMetadata(
				row.Created, row.Changed, row.Registered);
		} else {
			result = new DocumentMetadata(
				row.Created, row.Changed);
		}

		result.RegistrationName = row.RegistrationName;
		result.Organization = row.Organization;
		result.ProductKey = row.ProductKey;

		if(!row.IsUsageCountNull()) { 
			result.UsageCount = row.UsageCount;
		}	

		return result;
	}	

	#endregion
}

#endregion
