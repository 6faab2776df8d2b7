using System;
using System.IO;
using SharpCabLib;
using SharpCabLib.Compression;

/// <summary>
/// Decodes LZX frames into a sliding window. The window, trees and R0–R2 carry over between
/// Decompress calls, so frames must be decoded in order.
/// </summary>
internal sealed class LzxDecompressor : IDisposable, IDecompressor {
	private const int VERBATIM_BLOCK = 1;
	private const int ALIGNED_BLOCK = 2;
	private const int UNCOMPRESSED_BLOCK = 3;
	private const int INVALID_BLOCK = 4;

	private readonly int[] extra_bits;
	private readonly int[] position_base;
	private HuffmanTable md;
	private HuffmanTable lt;
	private HuffmanTable mt;
	private HuffmanTable pretree;
	private int window_bits;
	private int window_size;
	private int window_mask;
	private int window_posn;
	private int R0;
	private int R1;
	private int R2;
	private int main_elements;
	private int header_read;
	private int block_type;
	private int block_length;
	private int block_remaining;
	private int intel_filesize;
	private int intel_curpos;
	private bool intel_started;
	private byte[] window;
	private int output_start;
	private bool read_translation_header;
	private readonly Stream inStream;
	private readonly ByteReader bits;
	private int bitBuffer;
	private int bitsLeft;
	private readonly byte[] savedChar;
	private int frameCount;
	private readonly bool fixedTranslation;
	private byte[] output;
	private bool disposed;

	/// <summary>
	/// Creates a LZX data decompressor.
	/// </summary>
	/// <param name="stream">Stream to read data from.</param>
	/// <param name="window">Window size (given as bits from 15 to 21, where 15 gives 32kiB and 21 gives 2MiB).</param>
	/// <param name="fixedTranslation">True to use a fixed E8 translation size and one-bit block size flags; false to read the translation header and 24-bit block sizes.</param>
	internal LzxDecompressor(Stream stream, int window, bool fixedTranslation) {
		this.inStream = stream;
		this.fixedTranslation = fixedTranslation;
		this.extra_bits = new int[51];
		this.position_base = new int[51];
		this.savedChar = new byte[6];
		this.bits = new ByteReader(1024);
		this.bits.Attach(inStream);

		// Fills extra_bits and position_base, which Init(window) needs to count the position
		// slots.
		this.Init();

		this.window_size = 1 << window;
		this.window_mask = window_size - 1;

		// window_bits is still 0 here, so this call always allocates the window and tables.
		this.Init(window);
		this.InitializeControlFields();
	}

	/// <summary>
	/// Destructor for the LZX engine
	/// </summary>
	~LzxDecompressor() {
		this.Dispose(false);
	}

	/// <summary>
	/// Retrieves the current window size for the LZX decompressor instance.
	/// </summary>
	/// <returns>The window size given as bits</returns>
	public int GetWindowBits() {
		return this.window_bits;
	}

	/// <summary>
	/// Sets new window size for the LZX decompressor instance.
	/// </summary>
	/// <param name="window">Given as bits from 15 to 21</param>
	public void SetWindowBits(int window) {
		this.Init(window);
	}

	/// <summary>
	/// Returns maximum possible growth for the LZX output buffer. 
	/// </summary>
	public int MaxGrowth {
		get { return 0x1800; }
	}


	/// <summary>
	/// Returns a value indicating whether all input has been processed. 
	/// </summary>
	public bool InputFinished {
		get {
			return bits.IsAtEnd();
		}
	}

	public int GetBitBuffer() {
		return bitBuffer;
	}

	/// <summary>
	/// Resets stream and decompressor parameters.
	/// </summary>
	public void Reset() {
		// Reset needs a seekable stream; Seek throws otherwise.
		inStream.Seek(0, SeekOrigin.Begin);
		bits.Attach(inStream);
		output = null;

		this.Init(window_bits);
		this.InitializeControlFields();
	}


	/// <summary>
	/// Allocates the window and Huffman tables when the window size changes, otherwise resets the tables,
	/// and resets the decoding state.
	/// </summary>
	/// <param name="window">Window size given as bits</param>
	private void Init(int window) {
		// The same window size keeps the window bytes and only resets the tables.
		if (window != this.window_bits) {
			this.window_bits = window;
			this.window_size = 1 << window;
			this.window_mask = this.window_size - 1;
			this.CalculateMainElements();
			this.window = new byte[this.window_size];

			this.pretree = new HuffmanTable(20, 8, this, null);
			this.md = new HuffmanTable(256 + (this.main_elements << 3), 9, this, this.pretree);
			this.lt = new HuffmanTable(249, 6, this, this.pretree);
			this.mt = new HuffmanTable(8, 7, this, this.pretree);
		} else {
			this.md.Reset();
			this.lt.Reset();
			this.mt.Reset();
		}
		// The repeated offsets start at 1.
		R0 = R1 = R2 = 1;
		header_read = 0;
		window_posn = 0;
		intel_curpos = 0;
		read_translation_header = true;
		intel_started = false;
		frameCount = 0;
		block_type = INVALID_BLOCK;

	}

	/// <summary>
	/// Drop "nbits" bits from the bit buffer
	/// </summary>
	/// <param name="nbits">How many bits to drop</param>
	internal void ConsumeBits(int nbits) {
		// Refills only once, so nbits must not exceed 16. Longer reads go through SkipBit.
		bitBuffer <<= nbits;
		bitsLeft -= nbits;
		if (bitsLeft <= 0) {
			// The new 16-bit word lands just below the bits still held. Example: bitsLeft 3 and
			// nbits 5 give -2, so the word is shifted left 2 and bitsLeft becomes 14.
			bitBuffer |= Read16Bits() << (-bitsLeft);
			bitsLeft += 16;
		}
	}

	/// <summary>
	/// Decompress one or more LZX frames
	/// </summary>
	/// <param name="data">The buffer receiving the decompressed data</param>
	/// <param name="offset">data[] index to start writing at</param>
	/// <param name="dataLength">Number of bytes wanted</param>
	/// <returns>Number of bytes written</returns>
	public int Decompress(byte[] data, int offset, int dataLength) {
		int count = this.DecodeBlocks(dataLength);

		// Output comes from the window before translation. The window keeps untranslated bytes for
		// later matches.
		Array.Copy(this.window, this.output_start, data, offset, count);

		// E8 translation runs only with a nonzero file size and only on the first 32768 frames.
		if (this.intel_filesize != 0 && this.frameCount < 32768)
			this.process_E8(data, offset, count);

		this.frameCount++;
		return count;
	}

	/// <summary>
	/// Decodes up to "dataLength" bytes into the window
	/// </summary>
	/// <param name="dataLength">Number of bytes wanted</param>
	/// <returns>Number of bytes decoded</returns>
	private int DecodeBlocks(int dataLength) {
		int count;
		int produced = 0;

		//translation header is read once per stream
		if (this.read_translation_header) {
			if (this.fixedTranslation) {
				// Fixed mode reads no header bit for the translation size.
				this.intel_filesize = 12000000;
			} else if (this.ReadBits(1) == 1) {
				int high = this.ReadBits(16);
				int low = this.ReadBits(16);
				this.intel_filesize = (high << 16) | low;
			} else {
				this.intel_filesize = 0;
			}
			this.read_translation_header = false;
		}

		while (dataLength > 0) {
			//block header read?
			if (this.header_read == 0) {

				//no more input?
				if (this.bits.IsAtEnd())
					break;

				//realign after an uncompressed block
				if (this.block_type == UNCOMPRESSED_BLOCK) {
					// Uncompressed blocks are padded to an even byte count, so an odd length
					// leaves one byte to skip.
					if ((this.block_length & 1) != 0) {
						//skip the padding byte
						this.bits.TrySkip(1);
					} //end if

					this.block_type = INVALID_BLOCK;
					// The raw copy bypassed the bit buffer, so it is refilled from the current
					// byte position.
					this.InitializeControlFields();

					if (this.bits.IsAtEnd())
						break;
				} //end if

				//read block type (3 bits)
				this.block_type = this.ReadBits(3);

				//stop if illegal type
				if (this.block_type == 0)
					break;

				//read block size
				if (this.fixedTranslation) {
					if (this.ReadBits(1) == 1)
						this.block_remaining = this.block_length = 32768;
					else
						this.block_remaining = this.block_length = this.ReadBits(16);
				} else {
					int a = this.ReadBits(8);
					int b = this.ReadBits(8);
					int c = this.ReadBits(8);

					// 24-bit size. Example: a=1, b=0, c=0 gives 65536.
					this.block_remaining = this.block_length = (a << 16) + (b << 8) + c;
				}

				// The aligned tree comes before the main and length trees in the stream.
				if (this.block_type == ALIGNED_BLOCK)
					this.read_aligned_tree();

				switch (this.block_type) {
					case VERBATIM_BLOCK:
					case ALIGNED_BLOCK:
						this.md.ClearTable();
						this.lt.ClearTable();
						this.buildHuffmanTree();
						break;

					case UNCOMPRESSED_BLOCK:
						this.read_header();
						break;

					default:
						throw new CabException(ResourceHelper.GetMessageResourceString("ccUnknownBlockFormat"));
				} //end of switch on block_type

			} //end if block header read

			// Marks the block as in progress, so the next call resumes it without reading a
			// header.
			this.header_read = 1;

			//decode until the output data is full
			while (this.block_remaining > 0 && dataLength > 0) {
				count = dataLength;

				if (this.block_remaining < dataLength)
					count = this.block_remaining;

				this.DecodeFrame(count);
				this.block_remaining -= count;
				dataLength -= count;
				produced += count;

			}//end of while block_remaining & dataLength > 0

			if (this.block_remaining == 0)
				this.header_read = 0;

			// At the end of a frame in a compressed block, the rest of the current 16-bit word is
			// dropped. bitsLeft of 16 means it is already aligned.
			if (this.block_type != UNCOMPRESSED_BLOCK && dataLength == 0 && this.bitsLeft != 16)
				this.ConsumeBits(this.bitsLeft);
		}

		// window_posn 0 means the frame ended at the window's end. Example: window 32768, produced
		// 32768 gives start 0.
		if (this.window_posn == 0)
			this.output_start = this.window_size - produced;
		else
			this.output_start = this.window_posn - produced;
		return produced;
	}

	/// <summary>
	/// Read "count" bits from the stream
	/// </summary>
	/// <param name="count">How many bits to read</param>
	/// <returns>Value read from bitstream</returns>
	internal int ReadBits(int count) {
		int result = BitOps.ShiftRightUnsigned(this.bitBuffer, 32 - count);
		this.ConsumeBits(count);
		return result;
	}

	/// <summary>
	/// Fills the extra bits and position base tables.
	/// </summary>
	private void Init() {
		// Slots 0–3 get 0 extra bits, slots 4–35 get 1,1,2,2,…,16,16, and the rest get 17.
		int i = 4;
		int j = 1;

		do {
			this.extra_bits[i++] = j;
			this.extra_bits[i++] = j;
		} while (++j <= 16);

		do {
			this.extra_bits[i++] = 17;
		} while (i < this.extra_bits.Length);

		// Bases start at -2: -2, -1, 0, 1, 2, 4, 6, … Slots 0–2 are the repeated offsets, and slot
		// 3 maps to offset 1.
		i = -2;
		for (int k = 0; k < this.extra_bits.Length; k++) {
			this.position_base[k] = i;
			i += 1 << this.extra_bits[k];
		}
	}

	/// <summary>
	/// Reads the R0, R1 and R2 values of an uncompressed block
	/// </summary>
	private void read_header() {
		// Moves the byte reader back two bytes before the raw R0–R2 fields are read; a failed step
		// throws.
		if (!this.bits.TrySkip(-2))
			throw new CabException(ResourceHelper.GetMessageResourceString("ccInputBuffer"));

		// Each field is a 32-bit little-endian value read byte by byte.
		this.R0 = BitBuffer();
		this.R1 = BitBuffer();
		this.R2 = BitBuffer();
	}

	/// <summary>
	/// Fills the bit buffer unless an uncompressed block is being read.
	/// </summary>
	private void InitializeControlFields() {
		// During an uncompressed block, filling the bit buffer would consume raw bytes.
		if (this.block_type != UNCOMPRESSED_BLOCK) {
			this.bitBuffer = (this.Read16Bits() << 16) | this.Read16Bits();
			this.bitsLeft = 16;
		}
	}

	/// <summary>
	/// Counts the position slots needed for the window size.
	/// </summary>
	private void CalculateMainElements() {
		// Counts the slots whose ranges cover the window. Example: a 32768-byte window gives 30.
		this.main_elements = 4;
		int i = 4;

		do {
			i += 1 << this.extra_bits[this.main_elements];
			this.main_elements++;
		} while (i < this.window_size);
	}

	/// <summary>
	/// Decodes "count" bytes of the current block into the window.
	/// </summary>
	/// <param name="count">Number of bytes to decode</param>
	private void DecodeFrame(int count) {
		// Wraps at the start of each frame. A frame must fit before the window's end.
		this.window_posn &= this.window_mask;

		if (this.window_posn + count > this.window_size)
			throw new CabException(ResourceHelper.GetMessageResourceString("ccWindowBufferExceeded"));

		switch (this.block_type) {
			case VERBATIM_BLOCK:
				this.decompress_verbatim(count);
				break;

			case ALIGNED_BLOCK:
				this.decompress_aligned(count);
				break;

			case UNCOMPRESSED_BLOCK:
				this.read_stream_into_window(count);
				break;

			default:
				throw new CabException(ResourceHelper.GetMessageResourceString("ccUnknownBlockFormat"));
		}
	}

	/// <summary>
	/// Builds main and length Huffman trees from the header read.
	/// </summary>
	private void buildHuffmanTree() {
		this.md.ReadLengths(0, 256);
		this.md.ReadLengths(256, 256 + (this.main_elements << 3));
		this.lt.ReadLengths(0, 249);

		// A nonzero length for literal 0xE8 means that byte can occur, which turns on translation.
		if (this.md.Lengths[0xE8] != 0) {
			this.intel_started = true;
		}

		//assign Huffman tree values
		this.md.BuildTable();
		this.lt.BuildTable();
	}

	/// <summary>
	/// Decompresses a block of the verbatim type.
	/// </summary>
	private void decompress_verbatim(int count) {
		int i;
		int j;
		byte[] window = this.window;
		int p = this.window_posn;
		int mask = this.window_mask;
		j = this.R0;
		i = this.R1;
		int l = this.R2;

		//read data from Huffman tree
		do {
			int res = this.md.DecodeSymbol(this.bitBuffer);

			//literal?
			if (res < 256) {
				window[p] = (byte)res;
				p = (p + 1) & mask;
				count--;

			} else {
				// Above 256, the low 3 bits are the length header and the rest is the position
				// slot.
				int len = (res -= 256) & 7;

				// Header 7 takes the extra length from the length tree.
				if (len == 7)
					len += this.lt.DecodeSymbol(this.bitBuffer);

				int slot = BitOps.ShiftRightUnsigned(res, 3);
				// Slot 3 is offset 1. Higher slots push a new offset into R0 and shift R0 and R1
				// down.
				if (slot > 2) {
					if (slot > 3)
						res = this.ReadLongBits(this.extra_bits[slot]) + this.position_base[slot];
					else
						res = 1;

					l = i;
					i = j;
					j = res;
				} else {
					switch (slot) {
						case 0:
							res = j;
							break;

						// Slot 1 swaps R0 with R1, and slot 2 swaps R0 with R2.
						case 1:
							res = i;
							i = j;
							j = res;
							break;

						default:
							res = l;
							l = j;
							j = res;
							break;
					}//end switch
				}

				// Minimum match is 2. Header 3 copies 5 bytes.
				len += 2;
				// count can go negative when a match runs past the requested bytes, which ends the
				// loop.
				count -= len;
				int cnt;
				do {
					// Parsed as (p - res) & mask, so offsets wrap behind the window start. Copying
					// byte by byte lets overlapping matches repeat data.
					window[p] = window[p - res & mask];
					p = (p + 1) & mask;
					cnt = len - 1;
					len = cnt;
				} while (cnt > 0);
			}
		} while (count > 0);
		// Stored back so the next frame continues with the same repeated offsets.
		this.R0 = j;
		this.R1 = i;
		this.R2 = l;
		this.window_posn = p;
	}

	///<summary>
	/// Patches E8 values
	///</summary>
	private void process_E8(byte[] data, int offset, int dataLength) {
		//only when translation is active
		if (dataLength <= 6 || !this.intel_started) {
			this.intel_curpos += dataLength;
			return;
		}

		int curpos = this.intel_curpos;
		int filesize = this.intel_filesize;

		// The last 6 bytes become E8 sentinels, so the scan always stops inside the buffer. They
		// are restored afterwards.
		for (int i = 0; i < 6; i++) {
			this.savedChar[i] = data[offset + dataLength - 6 + i];
			data[offset + dataLength - 6 + i] = 0xE8;
		}

		int p = offset;
		int end = curpos + dataLength - 10;

		while (true) {
			if (data[p++] != 0xE8) {
				curpos++;
				continue;
			}

			if (curpos >= end)
				break;

			int abs_off = data[p] | (data[p + 1] << 8) | (data[p + 2] << 16) | (data[p + 3] << 24);
			// Example: curpos 100, abs_off 500, filesize 1000 gives 400. A negative value in
			// [-curpos, 0) gets filesize added.
			if (abs_off >= 0) {
				//if abs_off inside filesize
				if (abs_off < filesize) {
					int rel_off = abs_off - curpos;
					data[p] = (byte)(rel_off & 0xFF);
					data[p + 1] = (byte)((rel_off >> 8) & 0xFF);
					data[p + 2] = (byte)((rel_off >> 16) & 0xFF);
					data[p + 3] = (byte)((rel_off >> 24) & 0xFF);
				}
			} else {
				if (abs_off >= -curpos) {
					int rel_off = abs_off + this.intel_filesize;
					data[p] = (byte)(rel_off & 0xFF);
					data[p + 1] = (byte)((rel_off >> 8) & 0xFF);
					data[p + 2] = (byte)((rel_off >> 16) & 0xFF);
					data[p + 3] = (byte)((rel_off >> 24) & 0xFF);
				}
			}

			p += 4;
			// Steps over the E8 byte and its 4 operand bytes.
			curpos += 5;
		}
		this.intel_curpos = end + 10;

		//restore saved data.
		for (int i = 0; i < 6; i++)
			data[offset + dataLength - 6 + i] = this.savedChar[i];
	}

	/// <summary>
	/// Reads 16 bits of data
	/// </summary>
	/// <returns>Data</returns>
	private int Read16Bits() {
		byte abyte0 = 0, abyte1 = 0;

		// Bytes past the end read as zero. Words are little-endian.
		if (this.bits.TryReadByte(ref abyte0) == false)
			return 0;

		if (this.bits.TryReadByte(ref abyte1) == false)
			return abyte0;

		return (abyte0) | (abyte1 << 8);
	}

	/// <summary>
	/// Returns bits read from bitstream, refilling twice if needed
	/// </summary>
	/// <param name="count">How many bits to read</param>
	private int ReadLongBits(int count) {
		int result = BitOps.ShiftRightUnsigned(this.bitBuffer, 32 - count);
		this.SkipBit(count);
		return result;
	}

	/// <summary>
	/// Copies the data of an uncompressed block into the window
	/// </summary>
	private void read_stream_into_window(int count) {
		// Raw data always turns translation on.
		this.intel_started = true;
		if (this.window_posn + count > window_size)
			throw new CabException(ResourceHelper.GetMessageResourceString("ccWindowBufferExceeded"));

		int num = this.bits.Read(this.window, this.window_posn, count);
		this.window_posn += num;

		//if output amount while reading are less than required output
		//that means eof is reached, and should throw error
		if (num < count)
			throw new CabException(ResourceHelper.GetMessageResourceString("ccUnexpectedEndOfData"));
	}

	private int BitBuffer() {
		byte a = 0;
		int bits = 0;

		for (int i = 0; i < 4; i++) {
			if (this.bits.TryReadByte(ref a) == false)
				throw new CabException(ResourceHelper.GetMessageResourceString("ccUnexpectedEndOfData"));

			bits |= (int)a << (8 * i);
		}

		return bits;
	}

	/// <summary>
	/// Reads the aligned offset tree
	/// </summary>
	private void read_aligned_tree() {
		this.mt.ReadAlignedLengths();
		this.mt.BuildTable();
	}

	/// <summary>
	/// Decompresses a block of the aligned offset type.
	/// </summary>
	private void decompress_aligned(int count) {
		int i, j;
		byte[] window = this.window;
		int p = this.window_posn;
		int mask = this.window_mask;
		j = this.R0;
		i = this.R1;
		int l = this.R2;

		do {
			int res = this.md.DecodeSymbol(this.bitBuffer);

			if (res < 256) {
				window[p] = (byte)res;
				p = (p + 1) & mask;
				count--;

			} else {
				int len = (res -= 256) & 7;


				if (len == 7)
					len += this.lt.DecodeSymbol(this.bitBuffer);

				int slot = BitOps.ShiftRightUnsigned(res, 3);
				if (slot > 2) {
					int extra_bits = this.extra_bits[slot];
					int position_footer = this.position_base[slot];

					if (extra_bits > 3) {
						// The high bits are read verbatim and the low 3 come from the aligned
						// tree. Example: 5 extra bits means 2 read bits shifted by 3, plus a 0–7
						// symbol.
						position_footer += (this.ReadBits(extra_bits - 3) << 3) + this.mt.DecodeSymbol(this.bitBuffer);
					} else if (extra_bits == 3) {
						position_footer += this.mt.DecodeSymbol(this.bitBuffer);
					} else if (extra_bits != 0) {
						position_footer += this.ReadBits(extra_bits);
					} else {
						// Only slot 3 has no extra bits and gives offset 1.
						position_footer = 1;

					}

					res = position_footer;
					l = i;
					i = j;
					j = position_footer;
				} else {
					switch (slot) {
						case 0:
							res = j;
							break;

						case 1:
							res = i;
							i = j;
							j = res;
							break;

						default:
							res = l;
							l = j;
							j = res;
							break;
					}//end switch
				}

				len += 2;
				count -= len;
				int cnt;
				do {
					window[p] = window[p - res & mask];
					p = (p + 1) & mask;
					cnt = len - 1;
					len = cnt;
				} while (cnt > 0);
			}
		} while (count > 0);

		this.R0 = j;
		this.R1 = i;
		this.R2 = l;
		this.window_posn = p;
	}


	/// <summary>
	/// Skip "n" bits from input stream
	/// </summary>
	/// <param name="n">How many bits to skip</param>
	private void SkipBit(int n) {
		this.bitBuffer <<= n;
		this.bitsLeft -= n;


		if (bitsLeft <= 0) {
			this.bitBuffer |= Read16Bits() << (-bitsLeft);
			this.bitsLeft += 16;

			if (bitsLeft <= 0) {
				this.bitBuffer |= Read16Bits() << (-bitsLeft);
				this.bitsLeft += 16;
			}
		}

	}//end of SkipBit

	/// <summary>
	/// Get output data
	/// </summary>
	/// <param name="outputLength">Max length of output data</param>
	/// <returns>Data read</returns>
	public byte[] GetOutputData(int outputLength) {
		// The buffer is allocated once, and later calls return it whatever length they ask for.
		if (output == null)
			this.output = new byte[outputLength];

		return output;
	}

	///<summary>
	///Disposes the LZX object
	///</summary>
	public void Dispose() {
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Implementation for clean up routine
	/// </summary>
	private void Dispose(bool disposing) {
		if (!this.disposed) {
			this.disposed = true;
		}
	}
}
