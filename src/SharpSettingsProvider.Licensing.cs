using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;

using ZenviNex;

using SR = System.Reflection;

/// <summary>
/// Reads and writes per-product license rows kept as one XML document in the license context's
/// saved key for the given type.
/// </summary>
internal sealed class LicenseStore : IPropertyMap
{
    #region Fields

    private readonly LicenseContext context;

    private readonly Type type;

    #endregion

    #region Constructors and Destructors

    public LicenseStore(LicenseContext context, Type type)
    {
        this.context = context;
        this.type = type;
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// A null key yields an empty data set, so callers can add rows without first checking whether
    /// anything was saved.
    /// </summary>
    private static LicenseDataSet Parse(string keyString)
    {
        var table = new LicenseDataSet();

        if (keyString != null)
        {
            using (StringReader reader = new StringReader(keyString))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                table.ReadXml(xmlReader);
            }
        }

        return table;
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Returns null when nothing has been saved, and an empty dictionary when saved XML holds no
    /// rows, keyed by product name and version.
    /// </summary>
    public IDictionary GetAll()
    {
        IDictionary dict = null;

        string xml = this.context.GetSavedLicenseKey(this.type, null);
        if (xml != null)
        {
            dict = new Hashtable();

            using (LicenseDataSet table = Parse(xml))
            {
                foreach (LicenseDataSet.LicenseRow row in table.License.Rows)
                {
                    StringPair info = new StringPair(row.ProductName, row.ProductVersion);

                    dict[info] = ConvertToDictionary(row);
                }
            }
        }

        return dict;
    }

    /// <summary>
    /// For each entry, a dictionary value adds or updates the matching row and a null value deletes
    /// it; keys that are not product name and version pairs are skipped.
    /// </summary>
    public void SaveLicenses(IDictionary licensesInfo)
    {
        string xml = this.context.GetSavedLicenseKey(this.type, null);

        using (LicenseDataSet table = Parse(xml))
        {
            foreach (DictionaryEntry entry in licensesInfo)
            {
                IDictionary info = entry.Value as IDictionary;
                StringPair key = entry.Key as StringPair;
                if (key == null)
                {
                    continue;
                }

                LicenseDataSet.LicenseRow row = table.License.FindByProductNameProductVersion(key.GetFirst(), key.GetSecond());
                if (row == null)
                {
                    if (info != null)
                    {
                        row = table.License.NewLicenseRow();

                        PropertyUtilities.Populate(row, info);

                        table.License.AddLicenseRow(row);
                    }
                }
                else
                {
                    if (info != null)
                    {
                        PropertyUtilities.Populate(row, info);
                    }
                    else
                    {
                        row.Delete();
                    }
                }
            }

            // The whole table is written back in one call, so all entries change together.
            this.context.SetSavedLicenseKey(this.type, table.GetXml());
        }
    }

    /// <summary>
    /// Adds a row only when none exists for the product name and version; an existing row is left
    /// unchanged.
    /// </summary>
    public void SetLicense(StringPair assembly, IDictionary values)
    {
        if (assembly == null)
        {
            return;
        }

        string xml = this.context.GetSavedLicenseKey(this.type, null);
        using (LicenseDataSet table = Parse(xml))
        {
            LicenseDataSet.LicenseRow row = table.License.FindByProductNameProductVersion(assembly.GetFirst(), assembly.GetSecond());
            if (row == null)
            {
                row = table.License.NewLicenseRow();

                PropertyUtilities.Populate(row, values);

                table.License.AddLicenseRow(row);
            }

            this.context.SetSavedLicenseKey(this.type, table.GetXml());
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns null for a null key, no saved data or no matching row.
    /// </summary>
    public IDictionary GetByKey(StringPair assembly)
    {
        if (assembly == null)
        {
            return null;
        }

        string xml = this.context.GetSavedLicenseKey(this.type, null);
        if (xml != null)
        {
            using (LicenseDataSet table = Parse(xml))
            {
                LicenseDataSet.LicenseRow row = table.License.FindByProductNameProductVersion(assembly.GetFirst(), assembly.GetSecond());
                if (row != null)
                {
                    return ConvertToDictionary(row);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Null columns are left out, so a missing key in the result means the field was not set.
    /// </summary>
    private static IDictionary ConvertToDictionary(LicenseDataSet.LicenseRow row)
    {
        IDictionary table = new Hashtable();

        foreach (DataColumn col in row.Table.Columns)
        {
            if (!row.IsNull(col))
            {
                table[col.ColumnName] = row[col];
            }
        }

        return table;
    }

    #endregion
}
