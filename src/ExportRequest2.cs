using System.Data;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Puts the information of the picture and of the files chosen with it (IImageFrame.FillInfo) on
/// the clipboard, as XML, plain text, an HTML table or comma-separated values. It makes no frame.
/// </summary>
internal sealed class ExportRequest2 : BatchCommand, IItemFilter
{
    private readonly ExportFormat format;
    private readonly ImageInfoDataSet info = new ImageInfoDataSet();

    public ExportRequest2(ExportFormat format, IImageFrame frame, string name, string caption, string[] inputFiles)
        : base(frame, name, caption, inputFiles, false)
    {
        this.format = format;
    }

    /// <summary>
    /// Adds a frame's information; each of the files chosen is loaded and handed here.
    /// </summary>
    public bool Matches(IImageFrame frame, PageCallback callback)
    {
        frame.FillInfo(info);
        return true;
    }

    protected override IImageFrame Resolve(ICustomContext context)
    {
        if (Matches(GetFrame(), null) && PerformEach(context, this, GetTargets()) && !GetEnabled())
        {
            Clipboard.SetText(Write(), format == ExportFormat.Html ? TextDataFormat.Html
                : format == ExportFormat.Csv ? TextDataFormat.CommaSeparatedValue : TextDataFormat.UnicodeText);
        }
        return null;
    }

    /// <summary>
    /// Each table's rows, a row a line, the columns' names first; XML is the data set's own.
    /// </summary>
    private string Write()
    {
        if (format == ExportFormat.Xml)
        {
            return info.GetXml();
        }
        string separator = format == ExportFormat.Csv ? "," : format == ExportFormat.Html ? "</td><td>" : "\t";
        string start = format == ExportFormat.Html ? "<tr><td>" : string.Empty;
        string end = format == ExportFormat.Html ? "</td></tr>" : string.Empty;
        using (StringWriter writer = new StringWriter())
        {
            foreach (DataTable table in info.Tables)
            {
                writer.WriteLine(format == ExportFormat.Html ? "<table>" : string.Empty);
                string[] cells = new string[table.Columns.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = Cell(table.Columns[i].ColumnName);
                }
                writer.WriteLine(start + string.Join(separator, cells) + end);
                foreach (DataRow row in table.Rows)
                {
                    for (int i = 0; i < cells.Length; i++)
                    {
                        cells[i] = Cell(System.Convert.ToString(row[i]));
                    }
                    writer.WriteLine(start + string.Join(separator, cells) + end);
                }
                writer.WriteLine(format == ExportFormat.Html ? "</table>" : string.Empty);
            }
            return writer.ToString();
        }
    }

    private string Cell(string text)
    {
        if (format == ExportFormat.Html)
        {
            return System.Net.WebUtility.HtmlEncode(text);
        }
        if (format == ExportFormat.Csv)
        {
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
        return text;
    }
}
