using System;
using System.IO;
using log4net.Util;

namespace ZenviNex
{
    /// <summary>
    /// Write the path of a special folder according of the TextWriter argument
    /// </summary>
    /// <remarks>
    /// The argument of this converter is used as the exact name of the <see cref="System.Environment.SpecialFolder" /> string
    /// </remarks>
    public class SpecialFolderPatternConverter : PatternConverter
    {
        protected override void Convert(TextWriter writer, Object state)
        {
            if (writer == null)
                throw new ArgumentNullException(@"writer");

            Type specialFolderType = typeof(Environment.SpecialFolder);
            // The option must name a SpecialFolder member, matched case-insensitively; a null or
            // unknown name throws.
            Environment.SpecialFolder specialFolder = (Environment.SpecialFolder)Enum.Parse(specialFolderType, Option, true);
            writer.Write(Environment.GetFolderPath(specialFolder));
        }
    }
}
