/*
 * Reads and merges license data held as XML by stacking settings providers. The XML is stored
 * under common or per-user application data, or embedded in an assembly. A storage provider is
 * wrapped by XmlDocumentSettingsProvider, then by EncryptedXmlDocumentSettingsProvider,
 * ValidatingXmlNodeSettingsProvider and SignedXmlDocumentSettingsProvider. Each layer is handed
 * the "Parameters" xpath list. GetAll and GetByKey rebuild this chain on every call, load a
 * LicenseDataSet and turn each License row into a Hashtable. SaveSettings reads the stored
 * document and an incoming license file through similar chains. It then merges the file's
 * Parameters elements into the stored document and writes the result back.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Globalization;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using ZenviNex;

/// <summary>
/// Provides a simple license validation framework for applications.
/// </summary>
internal sealed class LicenseManager : IPropertyMap
{
	private readonly string publicKeyName;
	private readonly string fileName;
	private readonly string dataKeyName;
	/// <summary>
	/// Optional. When non-null it is joined under dataKeyName to form the relative storage path,
	/// for example "K" and "C" give "K\C".
	/// </summary>
	private readonly string configFolder;
	/// <summary>
	/// May be null, in which case no embedded resource is read and the assembly fallback in
	/// GetXmlDocumentSettingsProvider is skipped.
	/// </summary>
	private readonly Type resourceType;
	/// <summary>
	/// The xpath list handed to every encrypted and signed provider layer; the static constructor
	/// fills it with the single entry "Parameters".
	/// </summary>
	private static readonly string[] xpaths;

	/// <summary>Initializes a new instance of the <see cref="LicenseManager"/> class.</summary>
	/// <param name="theFileName">The name of the file that contains the license data.</param>
	/// <param name="thePublicKeyName">The name of the key used to encrypt the license data.</param>
	/// <param name="theDataKeyName">The name of the key container, which is also the base folder of the license files.</param>
	/// <param name="theConfigFolder">The name of the 'configuration folder' containing the application configuration and license files.</param>
	/// <param name="theResourceType">The type of the object whose assembly will contain an embedded resource to use for licensing.</param>
	public LicenseManager(string theFileName, string thePublicKeyName, string theDataKeyName, string theConfigFolder, Type theResourceType)
	{
		this.fileName = theFileName;
		this.publicKeyName = thePublicKeyName;
		this.dataKeyName = theDataKeyName;
		this.configFolder = theConfigFolder;
		this.resourceType = theResourceType;
	}

	/// <summary>Initializes the <see cref="LicenseManager"/> class.</summary>
	static LicenseManager()
	{
		string[] theXpaths = new string[]{"Parameters"};
		xpaths = theXpaths;
	}

	/// <summary>
	/// Looks up this.fileName inside the given resource folder of resourceType's assembly, using
	/// LicenseDataSet's namespace. It returns the whole text, or null when resourceType is null or
	/// the resource does not exist.
	/// </summary>
	private string ReadResourceAsUtf8String(string theFolderName)
	{
		string result = null;
		if (this.resourceType != null)
		{
			IStorageProvider provider = new AssemblyStorageProvider(this.resourceType.Assembly, typeof(LicenseDataSet).Namespace, theFolderName);
			string path = provider.GetPath(this.fileName);
			if (provider.PathExists(path))
			{
				using (Stream s = provider.CreateInputStream(path))
				{
					using (StreamReader reader = new StreamReader(s))
					{
						result = reader.ReadToEnd();
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Returns null when theType is null or the resource is absent. A null theResourceName falls
	/// back to the type's own Name, so the second schema in the callers is the one named after
	/// LicenseDataSet.
	/// </summary>
	private static XmlSchema ReadSchemaFromAssembly(Type theType, string theResourceName)
	{
		XmlSchema result = null;
		if (theType != null)
		{
			IStorageProvider provider = new AssemblyStorageProvider(theType.Assembly, theType.Namespace, StringLiterals.ConfigFolder);
			if (theResourceName == null)
			{
				theResourceName = theType.Name;
			}
			string path = provider.GetPath(theResourceName);
			if (provider.PathExists(path))
			{
				using (Stream s = provider.CreateInputStream(path))
				{
					result = XmlSchema.Read(s, null);
				}
			}
		}
		return result;
	}

	private static ISettingsProvider GetFileSettingsProvider(IXmlDocumentSettingsProvider baseProvider)
	{
		return new XmlDataSetSettingsProvider(baseProvider);
	}

	/// <summary>
	/// Picks the first location where the license file exists. Common application data is tried
	/// first with a machine-store key, then user application data with the default key store. Last
	/// comes the embedded resource, with a key built from the resource text.
	/// </summary>
	private IXmlDocumentSettingsProvider GetXmlDocumentSettingsProvider()
	{
		IStorageProvider storageProvider = null;
		IAsymmetricAlgorithmProvider exchangeProvider = null;

		// Any exception while probing is swallowed and leaves storageProvider and exchangeProvider
		// null; the provider chain below is still built with those values.
		try
		{
			string path = this.dataKeyName;
			if (this.configFolder != null)
			{
				path = Path.Combine(this.dataKeyName, this.configFolder);
			}
			IStorageProvider provider = new FileStorageProvider(path, ApplicationUtilities.GetCommonAppDataLocation(), StringLiterals.ConfigFolder);
			string str2 = provider.GetPath(this.fileName);
			if (provider.PathExists(str2))
			{
				storageProvider = provider;
				// CspProviderFlags.UseMachineKeyStore pairs the machine-wide file with the machine
				// key container of the same name.
				exchangeProvider = new RsaKeyExchangeProvider(dataKeyName, CspProviderFlags.UseMachineKeyStore);
			}
			else
			{
				provider = new FileStorageProvider(path, ApplicationUtilities.GetUserAppDataLocation(), StringLiterals.ConfigFolder);
				str2 = provider.GetPath(this.fileName);
				if (provider.PathExists(str2))
				{
					storageProvider = provider;
					exchangeProvider = new RsaKeyExchangeProvider(dataKeyName);
				}
				else if (this.resourceType != null)
				{
					provider = new AssemblyStorageProvider(this.resourceType.Assembly, typeof(LicenseDataSet).Namespace, StringLiterals.ConfigFolder);
					str2 = provider.GetPath(this.fileName);
					if (provider.PathExists(str2))
					{
						storageProvider = provider;
						// The key XML is the text ReadResourceAsUtf8String returns for the config
						// folder, that is, the embedded copy of this.fileName.
						exchangeProvider = new RsaKeyXmlProvider(this.ReadResourceAsUtf8String(StringLiterals.ConfigFolder));
					}
				}
			}
		}
		catch
		{
		}
		// The signing key and both schemas always come from embedded resources, whichever storage
		// location was chosen above.
		string exchangeSettingsXml = this.ReadResourceAsUtf8String(StringLiterals.DataKeyXml);
		XmlSchema[] validationSchemas = new XmlSchema[] { 
			ReadSchemaFromAssembly(typeof(LicenseDataSet), StringLiterals.DataKeyXsd), 
			ReadSchemaFromAssembly(typeof(LicenseDataSet), null) };
		IAsymmetricAlgorithmProvider signingProvider = new RsaKeyXmlProvider(exchangeSettingsXml);
		IXmlDocumentSettingsProvider documentProvider = new XmlDocumentSettingsProvider(storageProvider);
		// No symmetric data-key provider is passed here (null), unlike the write path in
		// SaveSettings.
		IXmlDocumentSettingsProvider provider5 = new EncryptedXmlDocumentSettingsProvider(documentProvider, exchangeProvider, 
			null, this.publicKeyName, xpaths, false);
		// The layers wrap outward as storage, document, encrypted, validating, then signed, so a
		// read passes through signing first and reaches storage last.
		return new SignedXmlDocumentSettingsProvider(new ValidatingXmlNodeSettingsProvider(provider5, validationSchemas), 
			signingProvider, null, xpaths, false);
	}

	/// <summary>Creates an instance of <see cref="LicenseManager"/> for the specified type.</summary>
	/// <param name="theType">The <see cref="Type"/> for which the license is required.</param>
	public static LicenseManager CreateForType(Type theType)
	{
		string assemblyName = ApplicationUtilities.GetProcessName();
		string libName = StringLiterals.LibraryType;
		// The configuration folder is used only when the running process name equals
		// StringLiterals.LibraryType, compared case-insensitively with the invariant culture.
		if (string.Compare(
           libName,
		   assemblyName, true, CultureInfo.InvariantCulture)
           != 0)
		{
			assemblyName = null;
		}

		// The assembly's simple name doubles as the license file name.
		string productName = theType.Assembly.GetName().Name;
		return new LicenseManager(productName, ApplicationUtilities.GetKeyInfoName(theType), 
            ApplicationUtilities.GetApplicationKeyName(theType), assemblyName, theType);
	}

#region IPropertyMap Members

	/// <summary>Reads all stored licenses.</summary>
	/// <returns>A dictionary of license data, keyed by product name and product version.</returns>
	public IDictionary GetAll()
	{
		// Nothing is cached: each call re-resolves the location and re-reads the file. A null or
		// non-LicenseDataSet result gives an empty dictionary.
		LicenseDataSet set = GetFileSettingsProvider(this.GetXmlDocumentSettingsProvider()).GetSettings(typeof(LicenseDataSet), this.fileName) as LicenseDataSet;
		return Convert(set);
	}

	private static IDictionary Convert(LicenseDataSet values)
	{
		IDictionary result = new Hashtable();
		if (values != null)
		{
			foreach (LicenseDataSet.LicenseRow theRow in values.License.Rows)
			{
				// Rows are keyed by a new StringPair of name and version; assigning into the
				// Hashtable means a later row with an equal key replaces an earlier one.
				result[new StringPair(theRow.ProductName, theRow.ProductVersion)] = GetLicenseDictionary(theRow);
			}
		}
		return result;
	}

	/// <summary>Reads the stored license of a product.</summary>
	/// <param name="key">The product name and product version.</param>
	/// <returns>The license data, or <see langword="null"/> if no information was found.</returns>
	public IDictionary GetByKey(StringPair key)
	{
		// A null key, a missing data set or no matching row all yield null rather than an
		// exception.
		if (key != null)
		{
			LicenseDataSet set = GetFileSettingsProvider(this.GetXmlDocumentSettingsProvider()).GetSettings(typeof(LicenseDataSet), this.fileName) as LicenseDataSet;
			if (set != null)
			{
				// The lookup goes through the generated finder on the ProductName and
				// ProductVersion columns of the License table.
				LicenseDataSet.LicenseRow row = set.License.FindByProductNameProductVersion(key.GetFirst(), key.GetSecond());
				if (row != null)
				{
					return GetLicenseDictionary(row);
				}
			}
		}
		return null;
	}

	private static IDictionary GetLicenseDictionary(LicenseDataSet.LicenseRow row)
	{
		IDictionary result = new Hashtable();
		foreach (DataColumn column in row.Table.Columns)
		{
			// Null columns are left out, so callers must treat a missing key as "no value".
			if (!row.IsNull(column))
			{
				result[column.ColumnName] = row[column];
			}
		}
		// Feature rows are nested under the StringLiterals.Feature key only when at least one
		// exists; a repeated feature Name keeps its last Value.
		LicenseDataSet.FeatureRow[] rowArray = row.GetFeatureRows();
		if (rowArray.Length > 0)
		{
			IDictionary dictionary = new Hashtable();
			foreach (LicenseDataSet.FeatureRow row2 in rowArray)
			{
				dictionary[row2.Name] = row2.Value;
			}
			result[StringLiterals.Feature] = dictionary;
		}
		return result;
	}

	/// <summary>Merges the license parameters of the specified file into the stored license data.</summary>
	/// <param name="license">The path of the file containing the license parameters.</param>
	/// <exception cref="ArgumentException">The file specified by <paramref name="license"/> contains no parameters.</exception>
	public void SaveSettings(string license)
	{
		FileStorageProvider storageProvider = new FileStorageProvider();
		// A license path that does not exist makes the whole method return without doing anything
		// or throwing.
		if (storageProvider.PathExists(license))
		{
			IStorageProvider provider;
			string filePath;
			if (this.configFolder == null)
			{
				filePath = this.dataKeyName;
			}
			else
			{
				filePath = Path.Combine(this.dataKeyName, this.configFolder);
			}
			// Writes always target the per-user application data location, even if reads found the
			// machine-wide file.
			provider = new FileStorageProvider(filePath, ApplicationUtilities.GetUserAppDataLocation(), StringLiterals.ConfigFolder);

			string exchangeSettingsXml = this.ReadResourceAsUtf8String(StringLiterals.DataKeyXml);
			XmlSchema[] validationSchemas = new XmlSchema[]{
				ReadSchemaFromAssembly(typeof(LicenseDataSet), StringLiterals.DataKeyXsd), 
				ReadSchemaFromAssembly(typeof(LicenseDataSet), null) };

			IAsymmetricAlgorithmProvider signingProvider = new RsaKeyXmlProvider(exchangeSettingsXml);
			IAsymmetricAlgorithmProvider exchangeProvider = new RsaKeyExchangeProvider(this.dataKeyName);
			IXmlDocumentSettingsProvider documentProvider = new XmlDocumentSettingsProvider(provider);
			// A RijndaelManaged key provider with a 256-bit (0x100) key size is supplied only to
			// this stored-file chain.
			ISymmetricAlgorithmProvider dataProvider = new RijndaelManagedKeyProvider(0x100);
			IXmlDocumentSettingsProvider provider5 = new EncryptedXmlDocumentSettingsProvider(
				documentProvider, exchangeProvider, dataProvider, this.publicKeyName, xpaths, false);
			IXmlDocumentSettingsProvider provider6 = new ValidatingXmlNodeSettingsProvider(provider5, validationSchemas);
			IXmlDocumentSettingsProvider provider7 = new SignedXmlDocumentSettingsProvider(
				provider6, signingProvider, null, xpaths, false);

			// Reads the currently stored license document; if it cannot be read (null), nothing is
			// merged or written.
			XmlDocument document = provider7.ReadXmlDocument(typeof(XmlDocument), this.fileName) as XmlDocument;
			if (document != null)
			{
				IXmlDocumentSettingsProvider provider8 = new XmlDocumentSettingsProvider(storageProvider);
				IXmlDocumentSettingsProvider provider9 = new EncryptedXmlDocumentSettingsProvider(
					provider8, exchangeProvider, null, this.publicKeyName, xpaths, false);
				IXmlDocumentSettingsProvider provider10 = new ValidatingXmlNodeSettingsProvider(provider9, validationSchemas);
				IXmlDocumentSettingsProvider provider11 = new SignedXmlDocumentSettingsProvider(provider10, signingProvider, null, xpaths, false);
				// The incoming license is read by its own path through a parameterless
				// FileStorageProvider, with the same exchange key, schemas and signing key but no
				// data-key provider.
				XmlDocument document2 = provider11.ReadXmlDocument(typeof(XmlDocument), license) as XmlDocument;
				if (document2 != null)
				{
					XmlElement documentElement = document.DocumentElement;
					// An empty stored document gets a root element named after the second schema's
					// Id in its target namespace.
					if (documentElement == null)
					{
						documentElement = document.CreateElement(validationSchemas[1].Id, validationSchemas[1].TargetNamespace);
						document.AppendChild(documentElement);
					}
					else if (((documentElement.LocalName != validationSchemas[1].Id) || (documentElement.NamespaceURI != validationSchemas[1].TargetNamespace)))
					{
						// A root with a different name or namespace causes the old content to be
						// discarded and a fresh document to be started.
						document = new XmlDocument();
						documentElement = document.CreateElement(validationSchemas[1].Id, validationSchemas[1].TargetNamespace);
						document.AppendChild(documentElement);
					}
					XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
					nsmgr.AddNamespace("lu", validationSchemas[1].TargetNamespace);
					// Only Parameters elements in the second schema's target namespace are merged;
					// finding none raises ArgumentException.
					XmlNodeList list = document2.GetElementsByTagName("Parameters", validationSchemas[1].TargetNamespace);
					if (list.Count == 0)
					{
						throw new ArgumentException("XML document specified as 'license' contains no 'Parameters' element", license);
					}
					foreach (XmlNode node in list)
					{
						XmlElement parameters = node as XmlElement;
						if (parameters != null)
						{
							// The node is imported into the stored document before it can be
							// appended or swapped in.
							XmlNode newChild = document.ImportNode(parameters, true);
							XmlElement productName = parameters[LicenseDataSet.LicenseColumns.ProductName];
							XmlElement productVersion = parameters[LicenseDataSet.LicenseColumns.ProductVersion];
							// For ProductName "P" and ProductVersion "1.0" this builds
							// Parameters[ProductName='P' and ProductVersion='1.0'].
							string xpath = string.Format(CultureInfo.InvariantCulture, "{0}[ProductName='{1}' and ProductVersion='{2}']", "Parameters", productName.InnerXml, productVersion.InnerXml);
							XmlNode oldChild = documentElement.SelectSingleNode(xpath, nsmgr);
							// Merge rule: a stored entry with the same name and version is
							// replaced in place, otherwise the entry is appended, so repeated
							// saves do not duplicate entries.
							if (oldChild == null)
							{
								documentElement.AppendChild(newChild);
							}
							else
							{
								documentElement.ReplaceChild(newChild, oldChild);
							}
						}
					}
					// The write goes through provider6, the validating layer, so it passes
					// validation, encryption and storage but not the signed layer.
					provider6.WriteXmlDocument(this.fileName, document);
				}
			}
		}
	}
#endregion
}
