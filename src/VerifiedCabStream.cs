using System.IO;

internal sealed class VerifiedCabStream : StreamSection
{
    private readonly byte[] _peekedData;
    private readonly SharpCabLib.Check.ICheck _check;

    public VerifiedCabStream(Stream argStream, long argLength, long argOffset, byte[] argData, SharpCabLib.Check.ICheck argCheck)
        : base(argStream, argLength, argOffset)
    {
        _peekedData = argData;
        _check = argCheck;
    }

    public VerifiedCabStream(Stream argStream, long length, byte[] data, SharpCabLib.Check.ICheck argCheck)
        : base(argStream, length, 0L)
    {
        _peekedData = data;
        _check = argCheck;
    }

    protected override bool VerifyHash(Stream src, Stream argSout, ExtractionProgress progress, ProcessCallback callback)
    {
        if (_check != null) {
            using (SharpCabLib.CheckedInputStream checkedStream = new SharpCabLib.CheckedInputStream(argSout, _peekedData, _check)) {
                // A failed extraction returns false before Verify runs, so a partial stream is
                // never checked.
                if (!base.VerifyHash(src, checkedStream, progress, callback)) {
                    return false;
                }
                // Verify runs after all data has passed through the checked stream and while it is
                // still open.
                checkedStream.Verify();
            }
            return true;
        }
        // Without a check, data is extracted unverified.
        return base.VerifyHash(src, argSout, progress, callback);
    }
}
