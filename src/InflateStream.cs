/*
 * Decodes a compressed stream into the circular window bas and writes it out, in either a
 * Huffman-coded LZ mode or a PPM mode chosen per block. The byte-producing override first reads
 * code tables or starts PPM, then decodes symbols into bas. It flushes whenever free room runs
 * low, and stops once the requested count has been produced. When baw is set, flushing goes
 * through FlushWithFilters: block records built by AddFilter mark window ranges that are handed to
 * an ArchiveWindow, and the output taken from its buffer replaces the raw bytes. Trees, distance
 * history and records persist across calls and are cleared only by Reset.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
internal sealed partial class InflateStream : TransformStreamBase
{
	/// <summary>
	/// Total bytes decoded into the window. ResetStreams zeroes it, and a zero value while
	/// tablesRead is false makes the next decode call read tables first.
	/// </summary>
	private long decodedCount;
	/// <summary>
	/// Length and distance of the last match, which symbol 258 replays; a lastLength of 0 makes 258
	/// do nothing.
	/// </summary>
	private int lastLength;
	private int lastDistance;
	/// <summary>
	/// Bytes counted as output, advanced by the full requested length even when WriteOutput caps
	/// the write at bax; UpdateHeaderPosition also stamps it into filter headers.
	/// </summary>
	private long writtenCount;
	private InflateStream.DecodeState state;
	/// <summary>
	/// Live PPM decoder; null in LZ mode, and disposed whenever the PPM stream ends.
	/// </summary>
	private IDecoderSession ppmSession;
	private IEntropyState entropyState;
	/// <summary>
	/// PPM value that introduces a control code; InitializeState sets it to 2 and InitPpm may
	/// replace it.
	/// </summary>
	private int ppmEscapeChar;
	/// <summary>
	/// Low four bits of the last far distance, plus how many more far matches reuse them without
	/// reading lowDistanceTree.
	/// </summary>
	private int lastLowDistance;
	private int lowDistanceRepeat;
	private ArchiveWindow archiveState;
	/// <summary>
	/// Parent records indexed by filter number; later records with the same index copy their header
	/// data from these.
	/// </summary>
	private IList allRecords;
	/// <summary>
	/// Records waiting to be applied at flush; flushed entries become null and AddFilter packs the
	/// list.
	/// </summary>
	private IList activeRecords;
	/// <summary>
	/// Per filter index, the block size last given with flag 32, reused when a later record omits
	/// it.
	/// </summary>
	private IList recordOffsets;
	private uint currentRecord;
	private static readonly byte[] lengthBases;
	private static readonly byte[] lengthBits;
	private static readonly int[] distanceBases;
	private static readonly byte[] distanceBits;
	private static readonly int[] distanceBitCounts;
	private static readonly byte[] shortBases;
	private static readonly byte[] shortBits;
	private bool tablesRead;
	private HuffmanTree mainTree;
	private HuffmanTree distanceTree;
	private HuffmanTree lowDistanceTree;
	private HuffmanTree repeatLengthTree;
	private HuffmanTree levelTree;
	static InflateStream()
	{
		// Long-match symbols 271..298 map to index 0..27: the length is lengthBases + 3 plus a
		// lengthBits-wide extra value. E.g. symbol 280 gives index 9, base 10 and one extra bit,
		// so length 13 or 14.
		InflateStream.lengthBases = new byte[]
		{
			0,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			10,
			12,
			14,
			16,
			20,
			24,
			28,
			32,
			40,
			48,
			56,
			64,
			80,
			96,
			112,
			128,
			160,
			192,
			224
		};
		InflateStream.lengthBits = new byte[]
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			1,
			1,
			1,
			1,
			2,
			2,
			2,
			2,
			3,
			3,
			3,
			3,
			4,
			4,
			4,
			4,
			5,
			5,
			5,
			5
		};
		InflateStream.distanceBases = new int[60];
		InflateStream.distanceBits = new byte[60];
		// Each entry is how many distance slots share one extra-bit width, the width rising by one
		// per entry; the entries sum to the 60 slots filled below.
		InflateStream.distanceBitCounts = new int[]
		{
			4,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			2,
			14,
			0,
			12
		};
		// Short-match symbols 263..270 take distance shortBases + 1 plus shortBits extra; e.g.
		// symbol 265 has base 8 and 3 bits, giving distances 9 to 16.
		InflateStream.shortBases = new byte[]
		{
			0,
			4,
			8,
			16,
			32,
			64,
			128,
			192
		};
		InflateStream.shortBits = new byte[]
		{
			2,
			2,
			3,
			4,
			5,
			6,
			6,
			6
		};
		// Each slot's base is the previous base plus 2^width. Trace: four 0-bit slots give bases
		// 0..3, two 1-bit slots give 4 and 6, and two 2-bit slots give 8 and 12. The fourteen
		// 16-bit and twelve 18-bit slots end the table at slot 59.
		if (InflateStream.distanceBases[1] == 0)
		{
			int baseValue = 0;
			byte bitCount = 0;
			int slot = 0;
			int group = 0;
			while (group < InflateStream.distanceBitCounts.Length)
			{
				int step = 0;
				while (step < InflateStream.distanceBitCounts[group])
				{
					InflateStream.distanceBases[slot] = baseValue;
					InflateStream.distanceBits[slot] = bitCount;
					step++;
					slot++;
					baseValue += 1 << (int)bitCount;
				}
				group++;
				bitCount += 1;
			}
		}
	}
	/// <summary>
	/// The four most recent match distances, newest first; symbols 259..262 pick one and move it to
	/// the front.
	/// </summary>
	private int[] oldDistances = new int[4];
	/// <summary>
	/// Code lengths of the last table for all four trees in one run of 404 (299 + 60 + 17 + 28);
	/// new lengths are coded as deltas against them.
	/// </summary>
	private byte[] previousLengths = new byte[404];
	/// <summary>
	/// Both constructors reset all decoder state after the base setup.
	/// </summary>
	public InflateStream(Stream stream, long size, int windowSize, ICryptoTransform transform) : base(stream, size, windowSize, transform)
	{
		this.Reset();
	}
	public InflateStream(Stream stream, long size, int windowSize, ICryptoTransform transform, bool flag) : base(stream, size, windowSize, transform, flag)
	{
		this.Reset();
	}
	/// <summary>
	/// These getters create their lists on demand, so ResetRecords can drop them by setting null.
	/// </summary>
	public IList GetRecordOffsets()
	{
		if (this.recordOffsets == null)
		{
			this.recordOffsets = new ArrayList();
		}
		return this.recordOffsets;
	}
	public IList GetAllRecords()
	{
		if (this.allRecords == null)
		{
			this.allRecords = new ArrayList();
		}
		return this.allRecords;
	}
	public IList GetActiveRecords()
	{
		if (this.activeRecords == null)
		{
			this.activeRecords = new ArrayList();
		}
		return this.activeRecords;
	}
	public ArchiveWindow GetArchiveState()
	{
		if (this.archiveState == null)
		{
			this.archiveState = new ArchiveWindow();
		}
		return this.archiveState;
	}
	protected override void ReleaseResources()
	{
		if (this.ppmSession != null)
		{
			this.ppmSession.Dispose();
			this.ppmSession = null;
		}
		base.ReleaseResources();
	}
	/// <summary>
	/// Zeroes both counters but keeps trees, distance history and PPM state. With decodedCount at
	/// 0, the next decode call reads fresh tables unless tablesRead is still set.
	/// </summary>
	public override void ResetStreams(Stream stream, ICryptoTransform transform)
	{
		base.ResetStreams(stream, transform);
		this.decodedCount = 0L;
		this.writtenCount = 0L;
	}
	public override void Reset()
	{
		// Gives fresh empty trees, cleared history, LZ mode and no filter records, then resets
		// base state.
		this.InitializeState();
		base.Reset();
	}
	private void InitializeState()
	{
		this.tablesRead = false;
		this.mainTree = new HuffmanTree(299);
		this.distanceTree = new HuffmanTree(60);
		this.lowDistanceTree = new HuffmanTree(17);
		this.repeatLengthTree = new HuffmanTree(28);
		this.levelTree = new HuffmanTree(20);
		Array.Clear(this.oldDistances, 0, this.oldDistances.Length);
		Array.Clear(this.previousLengths, 0, this.previousLengths.Length);
		this.ppmEscapeChar = 2;
		this.state = InflateStream.DecodeState.Lz;
		this.ResetRecords();
	}
	/// <summary>
	/// Fills the window and returns how many bytes were flushed. It loops until at least count
	/// bytes have been produced, or until end of data, a failed table or filter read, or the end of
	/// PPM stops it. Every exit after the first two returns goes through the final flush.
	/// </summary>
	protected override int __ncbde8e2dff48d79c581548ae(int count)
	{
		if (this.bar)
		{
			return 0;
		}
		int produced = 0;
		int bits;
		int length = 0;
		int distance = 0;
		int symbol = 0;
		// Tables are read here only at the start of data; later reads come from block-end and PPM
		// escape codes.
		if (this.decodedCount == 0L && !this.tablesRead && !this.ReadTables())
		{
			return produced;
		}
		do
		{
			this.bau &= this.bat;
			// Flushes when fewer than 260 bytes of room remain between bau and the unflushed start
			// bav; bav equal to bau means nothing is pending. Without baw, bav just jumps to bau.
			// The continue re-tests the loop condition, so a flush that reaches count ends
			// decoding.
			if ((this.bav - this.bau & this.bat) < 260 && this.bav != this.bau)
			{
				if (this.baw)
				{
					produced += this.FlushWithFilters();
				}
				else
				{
					this.bav = this.bau;
				}
				continue;
			}
			if (this.state == InflateStream.DecodeState.Ppm)
			{
				// Each PPM value is a literal unless it equals ppmEscapeChar; -1 ends the PPM
				// stream and returns to LZ mode.
				int ch = this.ppmSession.Decode(this.entropyState);
				if (ch == -1)
				{
					this.ppmSession.Dispose();
					this.ppmSession = null;
					this.state = InflateStream.DecodeState.Lz;
					break;
				}
				if (ch == this.ppmEscapeChar)
				{
					// The value after an escape selects: 0 new tables, 2 end of data, 3 a filter,
					// 4 a long match, 5 a run. A 1 or any other value falls through and emits the
					// escape value itself as a literal.
					int code = this.ReadPpmByte();
					if (code == 0)
					{
						if (this.ReadTables())
						{
							continue;
						}
						break;
					}
					if (code == -1)
					{
						break;
					}
					if (code == 2)
					{
						if (this.decodedCount >= this.bax)
						{
							this.bar = true;
						}
						break;
					}
					if (code == 3)
					{
						if (this.ReadPpmFilter())
						{
							continue;
						}
						break;
					}
					if (code == 4)
					{
						// Three bytes form a big-endian distance and the fourth the length; e.g.
						// bytes 0, 1, 0, 5 give distance 256 + 2 = 258 and length 5 + 32 = 37.
						bool failed = false;
						distance = 0;
						for (int i = 0; i < 4 && !failed; i++)
						{
							int value = this.ReadPpmByte();
							if (value == -1)
							{
								failed = true;
							}
							else if (i == 3)
							{
								length = (byte)value;
							}
							else
							{
								distance = (distance << 8) + (byte)value;
							}
						}
						if (failed)
						{
							break;
						}
						this.decodedCount += this.CopyMatch(length + 32, distance + 2);
						continue;
					}
					if (code == 5)
					{
						length = this.ReadPpmByte();
						if (length == -1)
						{
							break;
						}
						// Distance 1 repeats the previous byte length + 4 times.
						this.decodedCount += this.CopyMatch(length + 4, 1);
						continue;
					}
				}
				this.bas[this.bau++] = (byte)ch;
				this.decodedCount += 1L;
				continue;
			}
			// LZ symbols: 0..255 are literals, 256 ends the block, 257 adds a filter and 258
			// repeats the last match. 259..262 reuse an old distance, 263..270 are two-byte short
			// matches and 271..298 are long matches.
			symbol = this.bbp(this.mainTree);
			if (symbol < 256)
			{
				this.bas[this.bau++] = (byte)symbol;
				this.decodedCount += 1L;
			}
			else if (symbol >= 271)
			{
				// The compound assignment turns symbol into the 0-based length index before both
				// lookups.
				length = InflateStream.lengthBases[symbol -= 271] + 3;
				bits = InflateStream.lengthBits[symbol];
				if (bits > 0)
				{
					length += (int)this.bbc.bce(bits);
				}
				int distanceSlot = this.bbp(this.distanceTree);
				distance = InflateStream.distanceBases[distanceSlot] + 1;
				bits = InflateStream.distanceBits[distanceSlot];
				if (bits > 0)
				{
					// Slots above 9 split their extra value: the high bits - 4 bits come from the
					// stream shifted left by 4, the low four from lowDistanceTree. Slot 10 has
					// exactly 4 extra bits, so only the low part is read.
					if (distanceSlot > 9)
					{
						if (bits > 4)
						{
							distance += (int)this.bbc.bce(bits - 4) << 4;
						}
						if (this.lowDistanceRepeat > 0)
						{
							this.lowDistanceRepeat--;
							distance += this.lastLowDistance;
						}
						else
						{
							int lowDistance = this.bbp(this.lowDistanceTree);
							// Low symbol 16 uses lastLowDistance now and for the next 15 far
							// matches, 16 uses in all.
							if (lowDistance == 16)
							{
								this.lowDistanceRepeat = 15;
								distance += this.lastLowDistance;
							}
							else
							{
								distance += lowDistance;
								this.lastLowDistance = lowDistance;
							}
						}
					}
					else
					{
						distance += (int)this.bbc.bce(bits);
					}
				}
				// Far distances raise the length: 8192 or more adds 1, and 262144 or more adds 2.
				// E.g. length 5 at distance 300000 copies 7 bytes.
				if (distance >= 8192)
				{
					length++;
					if (distance >= 262144)
					{
						length++;
					}
				}
				// Only new distances enter the history; 258 leaves it unchanged and 259..262
				// reorder it.
				this.PushDistance(distance);
				this.lastDistance = distance;
				this.lastLength = length;
				this.decodedCount += this.CopyMatch(length, distance);
			}
			else if (symbol == 256)
			{
				// Goes on when the block end only brings new tables. A new-file marker stops
				// decoding, and sets bar once decodedCount has reached bax, after which calls
				// return 0.
				if (this.ReadEndOfBlock())
				{
					continue;
				}
				if (this.decodedCount >= this.bax)
				{
					this.bar = true;
				}
				break;
			}
			else if (symbol == 257)
			{
				if (this.ReadLzFilter())
				{
					continue;
				}
				break;
			}
			else if (symbol == 258)
			{
				if (this.lastLength != 0)
				{
					this.decodedCount += this.CopyMatch(this.lastLength, this.lastDistance);
				}
			}
			else if (symbol < 263)
			{
				// Moves the chosen old distance to the front and shifts the newer ones back; e.g.
				// symbol 261 takes oldDistances[2] and moves entries 0 and 1 to 1 and 2.
				int slot = symbol - 259;
				distance = this.oldDistances[slot];
				for (int i = slot; i > 0; i--)
				{
					this.oldDistances[i] = this.oldDistances[i - 1];
				}
				this.oldDistances[0] = distance;
				int lengthSlot = this.bbp(this.repeatLengthTree);
				// Lengths here use the long-length tables with + 2 instead of + 3.
				length = InflateStream.lengthBases[lengthSlot] + 2;
				bits = InflateStream.lengthBits[lengthSlot];
				if (bits > 0)
				{
					length += (int)this.bbc.bce(bits);
				}
				this.lastDistance = distance;
				this.lastLength = length;
				this.decodedCount += this.CopyMatch(length, distance);
			}
			else if (symbol < 272)
			{
				distance = InflateStream.shortBases[symbol -= 263] + 1;
				bits = InflateStream.shortBits[symbol];
				if (bits > 0)
				{
					distance += (int)this.bbc.bce(bits);
				}
				this.PushDistance(distance);
				length = 2;
				this.lastDistance = distance;
				this.lastLength = length;
				this.decodedCount += this.CopyMatch(length, distance);
			}
		}
		while (produced < count);
		// Flushes whatever is still pending, with the same baw choice as inside the loop.
		if (this.baw)
		{
			produced += this.FlushWithFilters();
		}
		else
		{
			this.bav = this.bau;
		}
		return produced;
	}
	/// <summary>
	/// Writes window bytes from bav to bau, replacing each block covered by an active record with
	/// the output the archive state produces. A block whose bytes are not all decoded yet halts the
	/// flush at its start, leaving bav there so the next call retries it. Returns the count of
	/// bytes written.
	/// </summary>
	private int FlushWithFilters()
	{
		int written = 0;
		int position = this.bav;
		int available = this.bau - position & this.bat;
		for (int i = 0; i < this.GetActiveRecords().Count; i++)
		{
			InflateStream.BlockRecord record = this.GetActiveRecords()[i] as InflateStream.BlockRecord;
			if (record == null)
			{
				continue;
			}
			// A record marked pending when it was created is skipped on its first flush and
			// handled on a later one.
			if (record.isPending)
			{
				record.isPending = false;
				continue;
			}
			uint start = record.windowStart;
			uint size = record.checksum;
			// Acts only when the record's start lies inside the unflushed range, measured forward
			// from position modulo the window.
			if (((long)start - position & this.bat) < available)
			{
				if (position != start)
				{
					// Plain bytes before the block go out unchanged.
					written += this.WriteWindow(position, (int)start);
					position = (int)start;
					available = this.bau - position & this.bat;
				}
				// The checksum field holds the block size here; the block is handled only once all
				// of it is decoded.
				if (size <= available)
				{
					uint end = start + size & (uint)this.bat;
					// A block that wraps past the window end is passed in two pieces. E.g. with
					// bat 65535, start 65000 and size 1000, end is 464, so 536 bytes go from 65000
					// and then 464 from 0.
					if (start < end || end == 0u)
					{
						this.GetArchiveState().asu(0u, this.bas, start, size);
					}
					else
					{
						uint firstPart = (uint)this.bas.Length - start;
						this.GetArchiveState().asu(0u, this.bas, start, firstPart);
						this.GetArchiveState().asu(firstPart, this.bas, 0u, end);
					}
					ArchiveWindow.EntryHeader parentHeader = (this.GetAllRecords()[(int)record.recordIndex] as InflateStream.BlockRecord).header;
					ArchiveWindow.EntryHeader header = record.header;
					// Bytes of atf past the first 64 are carried from the parent into this header,
					// then copied back after UpdateHeaderPosition, so that tail persists per
					// filter index. A header with no tail clears the parent's.
					if (parentHeader.atf != null && parentHeader.atf.Length > 64)
					{
						byte[] buffer = new byte[parentHeader.atf.Length];
						header.atf.CopyTo(buffer, 0);
						header.atf = buffer;
						Buffer.BlockCopy(parentHeader.atf, 64, header.atf, 64, parentHeader.atf.Length - 64);
					}
					this.UpdateHeaderPosition(header);
					if (header.atf != null && header.atf.Length > 64)
					{
						if (parentHeader.atf == null || parentHeader.atf.Length < header.atf.Length)
						{
							byte[] buffer = new byte[header.atf.Length];
							if (parentHeader.atf != null)
								parentHeader.atf.CopyTo(buffer, 0);
							parentHeader.atf = buffer;
						}
						Buffer.BlockCopy(header.atf, 64, parentHeader.atf, 64, header.atf.Length - 64);
					}
					else
					{
						parentHeader.atf = null;
					}
					uint outputStart = header.ati;
					uint outputLength = header.atj;
					this.GetActiveRecords()[i] = null;
					// Later records with the same start, whose size equals the previous output
					// length, are chained: each takes the previous output from asq() as its input,
					// and only the last output is written.
					while (i + 1 < this.GetActiveRecords().Count)
					{
						InflateStream.BlockRecord next = this.GetActiveRecords()[i + 1] as InflateStream.BlockRecord;
						if (next == null || next.windowStart != start || next.checksum != outputLength || next.isPending)
						{
							break;
						}
						this.GetArchiveState().asu(0u, this.GetArchiveState().asq(), outputStart, outputLength);
						parentHeader = (this.GetAllRecords()[(int)next.recordIndex] as InflateStream.BlockRecord).header;
						ArchiveWindow.EntryHeader nextHeader = next.header;
						if (parentHeader.atf != null && parentHeader.atf.Length > 64)
						{
							byte[] buffer = new byte[parentHeader.atf.Length];
							nextHeader.atf.CopyTo(buffer, 0);
							nextHeader.atf = buffer;
							Buffer.BlockCopy(parentHeader.atf, 64, nextHeader.atf, 64, parentHeader.atf.Length - 64);
						}
						this.UpdateHeaderPosition(nextHeader);
						if (nextHeader.atf != null && nextHeader.atf.Length > 64)
						{
							if (parentHeader.atf == null || parentHeader.atf.Length < nextHeader.atf.Length)
							{
								byte[] buffer = new byte[nextHeader.atf.Length];
								if (parentHeader.atf != null)
									parentHeader.atf.CopyTo(buffer, 0);
								parentHeader.atf = buffer;
							}
							Buffer.BlockCopy(nextHeader.atf, 64, parentHeader.atf, 64, nextHeader.atf.Length - 64);
						}
						else
						{
							parentHeader.atf = null;
						}
						outputStart = nextHeader.ati;
						outputLength = nextHeader.atj;
						i++;
						this.GetActiveRecords()[i] = null;
					}
					written += this.bbn(this.GetArchiveState().asq(), (int)outputStart, (int)outputLength);
					// writtenCount advances here as well, since bbn is called directly rather than
					// through WriteOutput.
					this.writtenCount += (long)((ulong)outputLength);
					position = (int)end;
					available = this.bau - position & this.bat;
				}
				else
				{
					// Not enough data yet: clears pending flags from this record on so they count
					// next time, and keeps bav at the block start.
					for (int j = i; j < this.GetActiveRecords().Count; j++)
					{
						InflateStream.BlockRecord pending = this.GetActiveRecords()[j] as InflateStream.BlockRecord;
						if (pending != null && pending.isPending)
						{
							pending.isPending = false;
						}
					}
					this.bav = position;
					return written;
				}
			}
		}
		// No record applies to the rest, so it goes out unchanged.
		written += this.WriteWindow(position, this.bau);
		this.bav = this.bau;
		return written;
	}
	/// <summary>
	/// Puts the current writtenCount into ath[6], and its low and high 32 bits at offsets 36 and 40
	/// of atf, then passes the header to ast.
	/// </summary>
	private void UpdateHeaderPosition(ArchiveWindow.EntryHeader header)
	{
		if (header.atf.Length > 0)
		{
			header.ath[6] = (uint)this.writtenCount;
			ArchiveWindow.arv(header.atf, 36, (uint)this.writtenCount);
			ArchiveWindow.arv(header.atf, 40, (uint)(this.writtenCount >> 32));
			this.GetArchiveState().ast(header);
		}
	}
	/// <summary>
	/// Copies one byte at a time, so overlapping copies repeat data: distance 1 and length 4 after
	/// byte X give XXXX. Both indices wrap with bat, and the length is returned for decodedCount.
	/// </summary>
	private int CopyMatch(int length, int distance)
	{
		int current = this.bau;
		int source = current - distance;
		for (int i = 0; i < length; i++)
		{
			this.bas[this.bau] = this.bas[source++ & this.bat];
			this.bau = (this.bau + 1 & this.bat);
		}
		return length;
	}
	private void PushDistance(int distance)
	{
		this.oldDistances[3] = this.oldDistances[2];
		this.oldDistances[2] = this.oldDistances[1];
		this.oldDistances[1] = this.oldDistances[0];
		this.oldDistances[0] = distance;
	}
	/// <summary>
	/// On -1 it also ends the PPM session and switches to LZ, so callers only need to stop.
	/// </summary>
	private int ReadPpmByte()
	{
		int value = this.ppmSession.Decode(this.entropyState);
		if (value == -1)
		{
			this.ppmSession.Dispose();
			this.ppmSession = null;
			this.state = InflateStream.DecodeState.Lz;
		}
		return value;
	}
	/// <summary>
	/// A wrapped range is written in two parts; -start &amp; bat counts the bytes up to the window
	/// end, e.g. 536 for start 65000 with bat 65535.
	/// </summary>
	private int WriteWindow(int start, int end)
	{
		if (start <= end)
		{
			return this.WriteOutput(this.bas, start, end - start);
		}
		int firstPart = -start & this.bat;
		int written = this.WriteOutput(this.bas, start, firstPart);
		return written + this.WriteOutput(this.bas, 0, end);
	}
	/// <summary>
	/// Caps real output at bax bytes in total: with bax 100, writtenCount 90 and length 30, 10
	/// bytes are written and returned, and writtenCount becomes 120.
	/// </summary>
	private int WriteOutput(byte[] buffer, int offset, int length)
	{
		int count = length;
		if (this.writtenCount < this.bax)
		{
			long remaining = this.bax - this.writtenCount;
			if (remaining < (long)count)
			{
				count = (int)remaining;
			}
			this.bbn(buffer, offset, count);
		}
		this.writtenCount += (long)length;
		return count;
	}
	/// <summary>
	/// Starts a new block: one flag chooses PPM, otherwise the four LZ trees' code lengths are
	/// read, coded through a 20-symbol tree. Returns false on a malformed length stream or a failed
	/// PPM start.
	/// </summary>
	private bool ReadTables()
	{
		byte[] levelLengths = new byte[20];
		byte[] lengths = new byte[404];
		// Passes (8 - bbc.bcb()) & 7, a value from 0 to 7, to bbc.bce and drops the result before
		// the mode flag.
		this.bbc.bce(8 - this.bbc.bcb() & 7);
		if (this.bbc.bce(1) != 0u)
		{
			this.state = InflateStream.DecodeState.Ppm;
			return this.InitPpm();
		}
		this.state = InflateStream.DecodeState.Lz;
		this.lastLowDistance = 0;
		this.lowDistanceRepeat = 0;
		// A zero flag discards the previous lengths, so the deltas below start from 0.
		if (this.bbc.bce(1) == 0u)
		{
			Array.Clear(this.previousLengths, 0, this.previousLengths.Length);
		}
		for (int i = 0; i < 20; i++)
		{
			byte bitLength;
			// A 15 followed by 0 means length 15, while 15 followed by n means n + 2 zero lengths;
			// e.g. n = 3 writes 5 zeros. The i-- offsets the loop's own increment.
			if ((bitLength = (byte)this.bbc.bce(4)) == 15)
			{
				byte zeroCount;
				if ((zeroCount = (byte)this.bbc.bce(4)) == 0)
				{
					levelLengths[i] = 15;
				}
				else
				{
					zeroCount += 2;
					while (zeroCount-- > 0 && i < levelLengths.Length)
					{
						levelLengths[i++] = 0;
					}
					i--;
				}
			}
			else
			{
				levelLengths[i] = bitLength;
			}
		}
		InflateStream.BuildTree(levelLengths, this.levelTree, 0, 20);
		int index = 0;
		while (index < 404)
		{
			int code = this.bbp(this.levelTree);
			if (code < 16)
			{
				// Codes 0..15 are deltas mod 16 against the previous table: previous 5 and code 14
				// give 19 & 15 = 3.
				lengths[index] = (byte)(code + this.previousLengths[index] & 15);
				index++;
			}
			else
			{
				if (code > 20)
				{
					return false;
				}
				// 16 repeats the previous length 3..10 times and 17 repeats it 11..138 times; 18
				// and 19 write as many zeros. A repeat at index 0 has nothing to copy and fails.
				if (code < 18)
				{
					uint repeat;
					if (code == 16)
					{
						repeat = this.bbc.bce(3) + 3u;
					}
					else
					{
						repeat = this.bbc.bce(7) + 11u;
					}
					if (index == 0)
					{
						return false;
					}
					while (repeat-- > 0 && index < 404)
					{
						lengths[index] = lengths[index - 1];
						index++;
					}
				}
				else
				{
					uint zeros;
					if (code == 18)
					{
						zeros = this.bbc.bce(3) + 3u;
					}
					else
					{
						zeros = this.bbc.bce(7) + 11u;
					}
					while (zeros-- > 0 && index < 404)
					{
						lengths[index++] = 0;
					}
				}
			}
		}
		this.tablesRead = true;
		// Splits the 404 lengths among the trees at 0, 299, 359 and 376, then keeps them as the
		// base for the next delta-coded table.
		InflateStream.BuildTree(lengths, this.mainTree, 0, 299);
		InflateStream.BuildTree(lengths, this.distanceTree, 299, 60);
		InflateStream.BuildTree(lengths, this.lowDistanceTree, 359, 17);
		InflateStream.BuildTree(lengths, this.repeatLengthTree, 376, 28);
		Array.Copy(lengths, 0, this.previousLengths, 0, this.previousLengths.Length);
		return true;
	}
	/// <summary>
	/// Reads 7 flag bits: 32 restarts the model, with a memory byte and an order taken from the low
	/// five bits, and 64 brings a new escape value. Four seed bytes always follow for the
	/// RangeStreamCoder. Without a restart, an existing session is required.
	/// </summary>
	private bool InitPpm()
	{
		int flags = (byte)this.bbc.bce(7);
		bool reset = (flags & 32) != 0;
		int maxMemory = 0;
		if (reset)
		{
			maxMemory = (byte)this.bbc.bce(8);
		}
		else if (this.ppmSession == null)
		{
			return false;
		}
		if ((flags & 64) != 0)
		{
			this.ppmEscapeChar = (byte)this.bbc.bce(8);
		}
		byte[] seed = new byte[4];
		for (int i = 0; i < seed.Length; i++)
		{
			seed[i] = (byte)this.bbc.bce(8);
		}
		this.entropyState = new RangeStreamCoder(this.bbm(), seed);
		if (reset)
		{
			// Orders above 16 are stretched: low bits 20 give order 21, then 16 + 5 * 3 = 31.
			// Order 1 ends PPM and fails.
			int order = (flags & 31) + 1;
			if (order > 16)
			{
				order = 16 + (order - 16) * 3;
			}
			if (order == 1)
			{
				if (this.ppmSession != null)
				{
					this.ppmSession.Dispose();
					this.ppmSession = null;
				}
				return false;
			}
			// Model memory is (maxMemory + 1) MiB; e.g. a memory byte of 24 gives 25 << 20 bytes.
			this.ppmSession = new PpmdVariantHDecoder(maxMemory + 1 << 20, order);
		}
		return this.ppmSession != null;
	}
	/// <summary>
	/// Builds a canonical Huffman decoder from lengths[start..start+count). bbr holds each length's
	/// upper code limit, left-aligned to 16 bits, and bbs the first index of that length in bbt,
	/// which lists symbols sorted by length. bbv and bbw map the first bbu bits to a bit length and
	/// a symbol.
	/// </summary>
	private static void BuildTree(byte[] lengths, HuffmanTree tree, int start, int count)
	{
		uint[] lengthCounts = new uint[16];
		uint[] offsets = new uint[16];
		for (int i = start; i < start + count; i++)
		{
			lengthCounts[lengths[i] & 15]++;
		}
		// Zero lengths are unused symbols and get no codes.
		lengthCounts[0] = 0u;
		offsets[0] = (tree.bbs[0] = (tree.bbr[0] = 0u));
		uint upper = 0u;
		// E.g. lengths {1, 2, 2}: i = 1 gives limit 1 << 15 = 0x8000 and i = 2 gives 4 << 14 =
		// 0x10000. So 16-bit prefixes below 0x8000 are 1-bit codes and the rest are 2-bit; bbs is
		// 0 for length 1 and 1 for length 2.
		for (int i = 1; i < 16; i++)
		{
			upper += lengthCounts[i];
			uint limit = upper << 16 - i;
			upper *= 2u;
			tree.bbr[i] = limit;
			offsets[i] = (tree.bbs[i] = tree.bbs[i - 1] + lengthCounts[i - 1]);
		}
		for (int i = 0; i < count; i++)
		{
			if (lengths[start + i] != 0)
			{
				tree.bbt[offsets[lengths[start + i] & 15]++] = (uint)i;
			}
		}
		tree.bbq = (uint)count;
		// The 299-symbol tree gets a 10-bit lookup, every other tree 7 bits.
		if (count == 299)
		{
			tree.bbu = 10;
		}
		else
		{
			tree.bbu = 7;
		}
		uint quickCount = 1u << (int)tree.bbu;
		uint bitLength = 1u;
		// For each prefix, finds the shortest length whose limit exceeds it, then its symbol by
		// offset within that length; a position past count gives symbol 0.
		for (uint code = 0u; code < quickCount; code++)
		{
			uint bitField = code << 16 - (int)tree.bbu;
			while ((long)bitLength < tree.bbr.Length && bitField >= tree.bbr[bitLength])
			{
				bitLength++;
			}
			tree.bbv[code] = (byte)bitLength;
			uint offset = (bitField - tree.bbr[bitLength - 1u]) >> 16 - (int)bitLength;
			uint position = offset;
			if ((long)bitLength < tree.bbs.Length)
			{
				position += tree.bbs[bitLength];
			}
			if ((long)position < (long)count)
			{
				tree.bbw[code] = tree.bbt[position];
			}
			else
			{
				tree.bbw[code] = 0u;
			}
		}
	}
	private void ResetRecords()
	{
		this.recordOffsets = null;
		this.currentRecord = 0u;
		this.allRecords = null;
		this.activeRecords = null;
	}
	/// <summary>
	/// A first flag of 1 means new tables in the same file; 0, then a second flag, means a new file
	/// with or without new tables. Returns true only when decoding should go on, reading the tables
	/// first if needed.
	/// </summary>
	private bool ReadEndOfBlock()
	{
		bool newTable;
		bool newFile = false;
		if (this.bbc.bce(1) != 0u)
		{
			newTable = true;
		}
		else
		{
			newFile = true;
			newTable = this.bbc.bce(1) != 0u;
		}
		this.tablesRead = !newTable;
		if (!newFile)
		{
			return !newTable || this.ReadTables();
		}
		return false;
	}
	/// <summary>
	/// Uses the same description format as ReadLzFilter but reads PPM values; any -1 stops it and
	/// fails.
	/// </summary>
	private bool ReadPpmFilter()
	{
		int flags;
		if ((flags = this.ReadPpmByte()) == -1)
		{
			return false;
		}
		// The low three flag bits give the length minus 1; 6 and 7 there mean an extra byte plus
		// 7, or a high-then-low 16-bit length. E.g. low bits 6, then 10, give 17 bytes.
		uint length = (uint)((flags & 7) + 1);
		if (length == 7u)
		{
			int extra;
			if ((extra = this.ReadPpmByte()) == -1)
			{
				return false;
			}
			length = (uint)(extra + 7);
		}
		else if (length == 8u)
		{
			int high;
			if ((high = this.ReadPpmByte()) == -1)
			{
				return false;
			}
			int low;
			if ((low = this.ReadPpmByte()) == -1)
			{
				return false;
			}
			length = (uint)(high * 256 + low);
		}
		byte[] data = new byte[length];
		for (int i = 0; (long)i < (long)length; i++)
		{
			int value;
			if ((value = this.ReadPpmByte()) == -1)
			{
				return false;
			}
			data[i] = (byte)value;
		}
		return this.AddFilter((uint)flags, new ByteSegment(data, length));
	}
	private bool ReadLzFilter()
	{
		// No end check is made per byte here; only AddFilter's result is returned.
		uint flags = this.bbc.bce(8);
		uint length = (flags & 7u) + 1u;
		if (length == 7u)
		{
			length = this.bbc.bce(8) + 7u;
		}
		else if (length == 8u)
		{
			length = this.bbc.bce(16);
		}
		byte[] data = new byte[length];
		for (int i = 0; (long)i < (long)length; i++)
		{
			data[i] = (byte)this.bbc.bce(8);
		}
		return this.AddFilter(flags, new ByteSegment(data, length));
	}
	/// <summary>
	/// Creates a block record and adds it to the active list. Flag 128 reads a filter index from
	/// segment, where 0 clears all records; otherwise the current index is reused. An index equal
	/// to the record count starts a new parent, whose code comes from segment. Returns false on
	/// out-of-range values.
	/// </summary>
	private bool AddFilter(uint flags, ByteSegment segment)
	{
		this.GetArchiveState().asr();
		uint index;
		if ((flags & 128u) != 0u)
		{
			index = ArchiveWindow.asc(segment);
			if (index == 0u)
			{
				this.ResetRecords();
			}
			else
			{
				index -= 1u;
			}
		}
		else
		{
			index = this.currentRecord;
		}
		// An index may be at most one past the existing records; only that case creates a parent.
		if ((long)index > (long)this.GetAllRecords().Count || (long)index > (long)this.GetRecordOffsets().Count)
		{
			return false;
		}
		this.currentRecord = index;
		bool isNew = (long)index == (long)this.GetAllRecords().Count;
		InflateStream.BlockRecord record = new InflateStream.BlockRecord();
		InflateStream.BlockRecord parent = null;
		if (isNew)
		{
			// At most 1025 parents can exist, with indexes 0 to 1024.
			if (index > 1024u)
			{
				return false;
			}
			parent = new InflateStream.BlockRecord();
			record.recordIndex = (uint)this.GetAllRecords().Add(parent);
			this.GetRecordOffsets().Add(0u);
			parent.revision = 0u;
		}
		else
		{
			parent = (this.GetAllRecords()[(int)index] as InflateStream.BlockRecord);
			record.recordIndex = index;
			parent.revision += 1u;
		}
		int emptyCount = 0;
		// Packs the list so non-null entries keep their order at the front and nulls move to the
		// end; e.g. [A, null, B] becomes [A, B, null]. A list with no null gains one, and the
		// record takes the first null.
		for (int i = 0; i < this.GetActiveRecords().Count; i++)
		{
			this.GetActiveRecords()[i - emptyCount] = this.GetActiveRecords()[i];
			if (this.GetActiveRecords()[i] == null)
			{
				emptyCount++;
			}
			if (emptyCount > 0)
			{
				this.GetActiveRecords()[i] = null;
			}
		}
		if (emptyCount == 0)
		{
			this.GetActiveRecords().Add(null);
			emptyCount = 1;
		}
		int slot = this.GetActiveRecords().Count - emptyCount;
		this.GetActiveRecords()[slot] = record;
		record.revision = parent.revision;
		uint blockStart = ArchiveWindow.asc(segment);
		if ((flags & 64u) != 0u)
		{
			blockStart += 258u;
		}
		// The start is relative to bau: block start 100 with flag 64 and bau 65400 in a 65536-byte
		// window gives (358 + 65400) & 65535 = 222.
		record.windowStart = blockStart + (uint)this.bau & (uint)this.bat;
		if ((flags & 32u) != 0u)
		{
			record.checksum = ArchiveWindow.asc(segment);
			this.GetRecordOffsets()[(int)index] = record.checksum;
		}
		else
		{
			record.checksum = (((long)index < (long)this.GetRecordOffsets().Count) ? ((uint)this.GetRecordOffsets()[(int)index]) : 0u);
		}
		// Pending when bytes are still unflushed and the room from bau up to bav is no more than
		// blockStart; FlushWithFilters then skips the record once.
		record.isPending = (this.bav != this.bau && (this.bav - this.bau & this.bat) <= blockStart);
		// ath[4] holds the block size and ath[5] the revision; flag 16 may overwrite any of
		// ath[0..6] below.
		Array.Clear(record.header.ath, 0, record.header.ath.Length);
		record.header.ath[3] = 245760u;
		record.header.ath[4] = record.checksum;
		record.header.ath[5] = record.revision;
		if ((flags & 16u) != 0u)
		{
			uint mask = segment.aqt(7);
			for (int i = 0; i < 7; i++)
			{
				if ((mask & (1u << i)) != 0u)
				{
					record.header.ath[i] = ArchiveWindow.asc(segment);
				}
			}
		}
		if (isNew)
		{
			uint codeSize = ArchiveWindow.asc(segment);
			// The filter code must be 1 to 65535 bytes; it is read only for a new parent and
			// passed to ass with the parent's header.
			if (codeSize >= 65536u || codeSize == 0u)
			{
				return false;
			}
			byte[] code = new byte[codeSize];
			for (uint i = 0u; i < codeSize; i += 1u)
			{
				code[i] = (byte)segment.aqt(8);
			}
			this.GetArchiveState().ass(code, parent.header);
		}
		// atc and ate come from the parent; a parent atg shorter than 8192 bytes is copied into an
		// enlarged atg.
		record.header.atc = parent.header.atc;
		record.header.ate = parent.header.ate;
		record.header.atd = 0;
		int globalLength = 0;
		if (parent.header.atg != null)
		{
			globalLength = parent.header.atg.Length;
		}
		if (globalLength > 0 && globalLength < 8192)
		{
			byte[] merged = new byte[record.header.atg.Length + globalLength];
			record.header.atg.CopyTo(merged, 0);
			Array.Copy(parent.header.atg, merged, globalLength);
			record.header.atg = merged;
		}
		// atf starts with 64 bytes: the seven ath words at 0..27, the block size at 28, zero at 32
		// and the revision at 44, with 48..63 cleared. Bytes 36..43 are set at flush by
		// UpdateHeaderPosition.
		if (record.header.atf == null || record.header.atf.Length < 64)
		{
			record.header.atf = new byte[64];
		}
		byte[] data = record.header.atf;
		for (int i = 0; i < 7; i++)
		{
			ArchiveWindow.arv(data, i * 4, record.header.ath[i]);
		}
		ArchiveWindow.arv(data, 28, record.checksum);
		ArchiveWindow.arv(data, 32, 0u);
		ArchiveWindow.arv(data, 44, record.revision);
		Array.Clear(data, 48, 16);
		// Flag 8 adds up to 8128 bytes after offset 64, so header and data together stay within
		// 8192 bytes.
		if ((flags & 8u) != 0u)
		{
			uint dataSize = ArchiveWindow.asc(segment);
			if (dataSize > 8128u)
			{
				return false;
			}
			int currentLength = record.header.atf.Length;
			if ((long)currentLength < (long)dataSize + 64L)
			{
				data = new byte[record.header.atf.Length + (long)dataSize + 64L - currentLength];
				record.header.atf.CopyTo(data, 0);
				record.header.atf = data;
			}
			data = record.header.atf;
			for (uint i = 0u; i < dataSize; i += 1u)
			{
				data[i + 64u] = (byte)segment.aqt(8);
			}
		}
		return true;
	}
	/// <summary>
	/// Parents in allRecords keep the shared header and revision; active records also carry the
	/// window start, the block size (in checksum), the pending flag and their parent's index.
	/// </summary>
	private sealed class BlockRecord
	{
		public uint windowStart;
		public uint checksum;
		public uint revision;
		public bool isPending;
		public uint recordIndex;
		public ArchiveWindow.EntryHeader header = new ArchiveWindow.EntryHeader();
	}
}
