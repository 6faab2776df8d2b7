using System;
using System.Data;

using ZenviNex;

/// <summary>
/// Writes named values into the image-properties table, one row per name. The private constructor
/// keeps it from being instantiated.
/// </summary>
internal sealed class ImageProperties
{
    private ImageProperties()
    {
    }

    /// <summary>
    /// Sets the value of the row with that name, adding the row when there is none. A null value
    /// is stored as DBNull.
    /// </summary>
    public static void SetProperty(ImageInfoDataSet.ImagePropertiesDataTable table, string name, object value)
    {
        DataRow row = table.FindByPropertyName(name);
        if (row == null)
        {
            AddProperty(table, name, value);
        }
        else
        {
            row["Value"] = value ?? DBNull.Value;
        }
    }

    /// <summary>
    /// Adds a row; a name that is already in the table throws ConstraintException.
    /// </summary>
    public static void AddProperty(ImageInfoDataSet.ImagePropertiesDataTable table, string name, object value)
    {
        table.AddImagePropertiesRow(name, value ?? DBNull.Value);
    }
}
