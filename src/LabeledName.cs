/*
 * Builds a display name from a label and two optional parts. When Code is set, ToString adds a
 * part that holds the subscope, optionally the scope joined with '-', and the code, closed by ')'.
 * When Note is set, it adds a part that holds the optional tag and the note, closed by ']'.
 */
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// ラベル付きの名前
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LabeledName
{
    public string Label;
    public string Scope;
    public string Subscope;
    public string Code;
    public string Tag;
    public string Note;

    /// <summary>
    /// 文字列形式に変換する。
    /// </summary>
    public override string ToString()
    {
        using (StringWriter blackBox = new StringWriter())
        {
            if (Label != null)
            {
                blackBox.Write(Label);
            }
            if (Code != null)
            {
                blackBox.Write(ResourceStrings.GetString(826173354));
                // When Code is not null, Subscope must not be null. Scope is written only when
                // Subscope is not empty: Subscope "A", Scope "B" and Code "C" give "A-B", a
                // separator, "C" and ')'.
                if (Subscope.Length > 0)
                {
                    blackBox.Write(Subscope);
                    if (Scope.Length > 0)
                    {
                        blackBox.Write('-');
                        blackBox.Write(Scope);
                    }
                    blackBox.Write(ResourceStrings.GetString(826172499));
                }
                blackBox.Write(Code);
                blackBox.Write(')');
            }
            if (Note != null)
            {
                blackBox.Write(ResourceStrings.GetString(826172484));
                // When Note is not null, Tag must not be null; an empty Tag leaves out both the
                // tag and its separator.
                if (Tag.Length > 0)
                {
                    blackBox.Write(Tag);
                    blackBox.Write(ResourceStrings.GetString(826172499));
                }
                blackBox.Write(Note);
                blackBox.Write(']');
            }
            return blackBox.ToString();
        }
    }
}
