/*
 * Holds a stream and a fixed-size byte buffer with position and length counters for derived
 * classes to fill and flush.
 */
using System.IO;

internal abstract class StreamBufferBase
{
	protected int bufferPosition;
	protected byte[] buffer;
	protected int bufferLength;
	protected Stream stream;

	public abstract void Flush();

	protected StreamBufferBase(Stream stream, int bufferSize)
	{
		this.stream = stream;
		buffer = new byte[bufferSize];
	}
}
