using System;
using System.IO;
using SharpCabLib;
using SharpCabLib.Compression;
using SharpCabLib.Compression.Ppmd;

/// <summary>
/// An internal class which wraps the PPMd decoder variants
/// into one object with a uniform Decompress method.
/// </summary>
sealed class PpmdDecompressor : IDisposable, IDecompressor {
	bool disposed;
	bool inputFinished;
	readonly Stream baseStream;
	byte[] peekedData;
	uint outputPosition;

	readonly IEntropyState entropyState;
	IDecoderSession session;

	readonly char compressionType;
	readonly int param0;
	readonly int param1;
	readonly ModelRestorationMethod restartMethod;

	internal PpmdDecompressor(Stream stream, IEntropyState entropyState, char compressionType, int param0, int param1, ModelRestorationMethod restartMethod) {
		baseStream = stream;
		this.entropyState = entropyState;
		this.compressionType = compressionType;
		this.param0 = param0;
		this.param1 = param1;
		this.restartMethod = restartMethod;
		InitSelectedMethod();
	}
	internal PpmdDecompressor(Stream stream, IEntropyState entropyState, char compressionType, int param0, int param1) {
		baseStream = stream;
		this.entropyState = entropyState;
		this.compressionType = compressionType;
		this.param0 = param0;
		this.param1 = param1;
		InitSelectedMethod();
	}
	~PpmdDecompressor() {
		Dispose(false);
	}
	#region IDecompressor implementation
	public int MaxGrowth {
		get {
			return 0;
		}
	}
	public bool InputFinished {
		get {
			return inputFinished;
		}
	}
	/// <summary>
	/// Decompresses the data provided by the decoder session.
	/// </summary>
	/// <param name="inData">
	/// A <see cref="Byte"/> array to which the data requested will be stored.
	/// </param>
	/// <param name="offset">
	/// A <see cref="System.Int32"/> designating where in <paramref name="inData"/>
	/// the data should be placed.
	/// </param>
	/// <param name="count">
	/// A <see cref="System.Int32"/> with the number of bytes requested.
	/// </param>
	/// <returns>
	/// A <see cref="System.Int32"/> which denotes how may bytes were decompressed.
	/// </returns>
	public int Decompress(byte[] inData, int offset, int count) {
		int left = 0;
		// If input is finished, then return.
		if(inputFinished) return left;

		if(inData == null) {
			throw new ArgumentNullException(MessageKeys.GetString(- 1877275858));
		}
		int i;
		// Decodes one byte per call until count is met or the session reports end of data. The
		// caller must ensure offset + count fits inside inData.
		while(left < count) {
			i = session.Decode(entropyState);
			// -1 marks the end of the stream. It sets inputFinished, so every later call returns 0
			// until Reset.
			if(i == -1) {
				inputFinished = true;
				break; // No more data for us to read.
			} else {
				inData[offset + left++] = (byte)i;
			}
		}
		// Counts only the bytes actually written; a short read at the end adds less than count.
		outputPosition += (uint)left;
		return left;
	}

	public void Reset() {
		outputPosition = 0;
		inputFinished = false;
		peekedData = null;
		// Rewinds the base stream, so Reset requires a seekable stream, then builds a fresh
		// session from the start.
		baseStream.Seek(0, SeekOrigin.Begin);
		InitSelectedMethod();
	}

	public byte[] GetOutputData(int count) {
		// To make sure the data can be peeked, we make
		// sure the peekedData buffer is big enough.
		if(peekedData == null || peekedData.Length < count + 4) {
			peekedData = new byte[count + 4];
		}
		return peekedData;
	}
	#endregion
	/// <summary>
	/// Resets the shared entropy state before building a new session, so a restarted decode never
	/// continues from stale coder state. Only 'H' and 'I' are accepted; any other type throws a
	/// CabException.
	/// </summary>
	void InitSelectedMethod() {
		entropyState.Reset();
		switch(compressionType) {
			case 'H':
				session = new PpmdVariantHDecoder(param0, param1);
				return;
			case 'I':
				session = new PpmdVariantIDecoder(param0, param1, restartMethod);
				return;
			default:
				throw new CabException(ResourceHelper.FormatMessageResourceString(MessageKeys.GetString(- 1877274829), new object[] { compressionType }));
		}
	}

	#region IDisposible implementation
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	void Dispose(bool isDisposing) {
		// Repeated Dispose calls are no-ops after the first.
		if(disposed == true)
			return;
		if(session != null) {
			session.Dispose();
			session = null;
		}
		outputPosition = 0;
		disposed = true;
	}
	#endregion

}
