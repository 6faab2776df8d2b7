/*
 * Passes a stream with start and end positions to the base, and uses the requested type name to
 * choose which of two chunk kinds to build.
 */
using System.IO;

using ZenviNex;

internal sealed class CustomStreamSource : SubStreamSource
{
  public CustomStreamSource(Stream inStream, long startPos, long endPos)
    : base(@"SharpViewer", inStream, startPos, endPos)
  {

  }

  protected override DataBlock CreateChunk(string toType, 
    long startPos, int totalLength)
  {
    if (toType == StringTable.LookupString(-1936350579))
    {
      return new BufferedStreamSource(this, startPos, totalLength);
    }

    if (toType == StringTable.LookupString(-1936497413))
    {
      return new DataEntry(toType, this, startPos, totalLength);
    }

    // Any other type name gets the base class's chunk.
    return base.CreateChunk(toType, startPos, totalLength);
  }
}
