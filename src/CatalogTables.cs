/*
 * Reads a stream of binary records from a CompactReader and builds lookup tables and a tree of
 * Block and Entry objects from them. Each Read method takes the fields of one record kind in a
 * fixed order and turns short ids into objects through nameTable, stringTable, GetTypeRow,
 * GetLink, GetLabel and GetValueBlock. The result is attached to whatever sits on top of
 * blockStack. Open methods push a new container, and Close and Pop methods remove it, so records
 * must arrive nested the way the stack expects. The values list and the liveBlocks set are shared
 * state that later records read.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

internal sealed partial class CatalogTables {
	/// <summary>
	/// Answers whether a value carries no content worth keeping. A block with items counts as empty;
	/// one without counts as empty only when every entry is neither a field nor a reference and holds
	/// an empty value.
	/// Lists are never empty here, and any other object, null included, counts as empty.
	/// </summary>
	private static bool IsTriviallyEmpty(object e) {
		if( e is Block w ) {
			if( w.GetItems().Count == 0 ) {
				foreach( Entry x in w.GetEntries() ) {
					if( x.GetKind() == EntryKind.Field ) {
						return false;
					}
					// Any value that is neither a Block nor an IList counts as empty, so an entry
					// holding a string such as "abc" passes this check and the loop goes on to the
					// next entry.
					if( !IsTriviallyEmpty(x.GetValue()) ) {
						return false;
					}

					if( x.GetKind() == EntryKind.Reference ) {
						return false;
					}
				}
			}

			return true;
		}

		if( e is IList ) {
			return false;
		}

		return true;
	}

	private void ReadNameEntry(CompactReader reader) {
		short id = reader.ReadInt16();
		string str = reader.ReadString();
		nameTable.Add(id, str);
	}

	private void ReadTypedValueEntry(CompactReader reader) {
		short name = reader.ReadInt16();
		short typeName = reader.ReadInt16();
		// This byte is read and discarded only so that the label that follows is read from the
		// right position.
		reader.ReadByte();
		string label = reader.ReadString();
		CatalogRow row = GetTypeRow(typeName);

		CatalogLink link = new CatalogLink(label, row);
		typedValues.Add(name, link);
	}

	private void UntrackBlock() {
		// UntrackBlock and TrackBlock work on the current top block. Membership in liveBlocks
		// decides whether AddStringOperand puts a string into the block's items or passes it to
		// AddText.
		Block x = (Block)blockStack.Peek();
		liveBlocks.Remove(x);
	}

	private void TrackBlock() {
		Block x = (Block)blockStack.Peek();
		liveBlocks.Add(x);
	}

	private void ReadTypeOperand(CompactReader reader) {
		short typeId = reader.ReadInt16();
		CatalogRow row = GetTypeRow(typeId);
		Block block = (Block)blockStack.Peek();
		block.GetItems().Add(row);
	}

	private void ReadValueAssignment(CompactReader reader) {
		short aid = reader.ReadInt16();

		Block x = (Block)blockStack.Peek();
		// A block keeps at most one reference entry, which is reused by later assignments.
		Entry y = FindReferenceEntry(x);
		if( y == null ) {
			y = new Entry(EntryKind.Reference);
			x.GetEntries().Add(y);
		}

		CatalogLink z = GetLink(aid);
		// A second assignment with a different link object throws. Assigning the same link object
		// again changes nothing.
		if( y.GetLink() != null && !object.ReferenceEquals(y.GetLink(), z) ) {
			throw new NotSupportedException();
		}

		y.SetLink(z);
	}

	private void ReadFieldEntry(CompactReader reader) {
		string name = reader.ReadString();
		short aid = reader.ReadInt16();

		Entry y = new Entry(EntryKind.Field);
		
		// The ids -2 and -1 are sentinels that build a fresh link from a looked-up string. Every
		// other id is resolved through GetLink.
		switch( aid ) {
			case -2:
				y.SetLink(new CatalogLink(StringTable.LookupString(-1936596174)));
				break;
			case -1:
				y.SetLink(new CatalogLink(StringTable.LookupString(-1936596026)));
				break;
			default:
				y.SetLink(GetLink(aid));
				break;
		}
		
		y.SetValue(name);
		Block x = (Block)blockStack.Peek();
		x.GetEntries().Add(y);
	}

	private void ReadStringEntry(CompactReader reader) {
		short aid = reader.ReadInt16();
		int nameIndex = reader.ReadInt32();
		reader.ReadBoolean();
		reader.ReadBoolean();

		// The cast gives null both for a missing id and for a non-string value, and either case
		// throws.
		string name = stringTable[aid] as string;
		if( name == null ) {
			throw new NotSupportedException();
		}

		Entry x = new Entry(EntryKind.Text);
		x.SetLink(new CatalogLink(StringTable.LookupString(-1936596021)));
		x.SetValue(name);
		Block y = (Block)blockStack.Peek();
		// nameIndex, not append order, decides where InsertEntry places the entry.
		InsertEntry(y, nameIndex, x);
	}

	private void ReadTypedEntry(CompactReader reader) {
		short aid = reader.ReadInt16();
		reader.ReadByte();
		int nameIndex = reader.ReadInt32();
		reader.ReadBoolean();
		reader.ReadBoolean();

		Entry x = new Entry(EntryKind.Object);
		x.SetLink(new CatalogLink(StringTable.LookupString(-1936596021)));
		x.SetValue(GetValueBlock(aid));
		
		Block y = (Block)blockStack.Peek();
		InsertEntry(y, nameIndex, x);
	}

	private void CloseBlock() {
		// A List entry on top is left in place. It is removed only by PopListEntry, so closing a
		// block inside a list does not pop the list. Otherwise the top item must be a Block, or
		// the cast below fails.
		if( blockStack.Peek() is Entry w ) {
			if( w.GetKind() == EntryKind.List ) {
				return;
			}
		}

		Block x = (Block)blockStack.Pop();
		Entry y = FindReferenceEntry(x);
		// A reference entry whose value was never set is dropped from the closed block.
		if( y != null && y.GetValue() == null ) {
			x.GetEntries().Remove(y);
		}

		// The row is compared by object identity, so this cleanup depends on GetTypeRow returning
		// the same CatalogRow instance for -120.
		if( object.ReferenceEquals(x.GetRow(), GetTypeRow(-120)) ) {
			bool found = false;
			for( int i = x.GetEntries().GetCount() - 1; i >= 0; i-- ) {
				if( x.GetEntries().GetAt(i).GetLink() != null &&
					x.GetEntries().GetAt(i).GetLink().GetText() == StringTable.LookupString(-1936596001) ) {
					found = true;
					break;
				}
			}

			if( found ) {
				// Entries are removed only if the first loop found a marker entry. The loop runs
				// backwards so that each removal does not shift entries that have not been checked
				// yet.
				for( int i = x.GetEntries().GetCount() - 1; i >= 0; i-- ) {
					if( x.GetEntries().GetAt(i).GetLink() != null &&
						x.GetEntries().GetAt(i).GetLink().GetText() == StringTable.LookupString(-1936596021) ) {
						x.GetEntries().Remove(x.GetEntries().GetAt(i));
					}
				}
			}
		}
	}

	private void OpenBlock(CompactReader reader) {
		short typeId = reader.ReadInt16();

		reader.ReadByte();

		Block x = new Block();
		x.SetRow(GetTypeRow(typeId));
		// The header is read into the new block before it is pushed, so header data never goes
		// into the parent block.
		ReadBlockHeader(x, reader);

		blockStack.Push(x);
	}

	private void PopBlock() {
		// Unlike CloseBlock, this pops whatever is on top, with no check and no cleanup.
		blockStack.Pop();
	}

	private void OpenTypedEntry(CompactReader reader) {
		short aid = reader.ReadInt16();
		reader.ReadByte();
		int nameIndex = reader.ReadInt32();
		reader.ReadBoolean();
		reader.ReadBoolean();

		Entry y = new Entry(EntryKind.Object);
		y.SetLink(new CatalogLink(StringTable.LookupString(-1936596021)));
		y.SetValue(GetValueBlock(aid));
		Block x = (Block)blockStack.Peek();
		InsertEntry(x, nameIndex, y);
		// The entry's value block, not the entry itself, is pushed, so the records that follow
		// fill that block.
		blockStack.Push(y.GetValue());
	}

	private void RegisterAssemblyReference(CompactReader reader) {
		string uuid = reader.ReadString();
		string label = reader.ReadString();
		short typeName = reader.ReadInt16();

		string typePath = (string)nameTable[typeName];
		assemblyIndex.AddAssembly(uuid, label, typePath);
	}

	private void ReadValue(CompactReader reader) {
		byte flags = reader.ReadByte();
		short valueIndex = reader.ReadInt16();

		// Bit 0 takes precedence over bit 1, so flags 3 behaves like flags 1. With flags 2 and
		// valueIndex 7, the result is a new block whose only item is GetLabel(7).
		bool attr = (flags & 1) == 1;
		bool entity = (flags & 2) == 2;

		object stagingObj = null;
		if( attr ) {
			stagingObj = GetValueBlock(valueIndex);
		} else if( entity ) {
			Block x = new Block();
			x.SetRow(new CatalogRow(StringTable.LookupString(-1936595986)));

			CatalogLabel y = GetLabel(valueIndex);
			x.GetItems().Add(y);
			stagingObj = x;
		} else {
			string s = stringTable[valueIndex] as string;
			stagingObj = s;
		}

		// Values are appended in read order, so their position in values follows the order of
		// these records in the stream.
		values.Add(stagingObj);
	}

	private void ReadPrefixedEntry(CompactReader reader) {
		string uri = reader.ReadString();
		short typeName = reader.ReadInt16();

		Entry x = new Entry(EntryKind.Text);
		
		// The object overload of string.Concat treats a null table value as an empty string.
		x.SetLink(new CatalogLink(string.Concat(StringTable.LookupString(-1936595983), stringTable[typeName])));
		x.SetValue(uri);
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void PopTypedEntry() {
		// The entry must be an Object entry, such as the one OpenCallEntry pushes, or a
		// NotSupportedException is thrown.
		Entry x = (Entry)blockStack.Pop();
		if( x.GetKind() != EntryKind.Object ) {
			throw new NotSupportedException();
		}
	}

	private void OpenCallEntry(CompactReader reader) {
		short typeName = reader.ReadInt16();
		Entry x = new Entry(EntryKind.Object);
		x.SetLink(GetLink(typeName));
		if( x.GetLink().GetText() == StringTable.LookupString(-1936596076) ) {
			Console.WriteLine();
		}
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
		blockStack.Push(x);
	}

	private void ReadEntryValue(CompactReader reader) {
		short uriName = reader.ReadInt16();
		short typeName = reader.ReadInt16();
		// Bit 0x4000 is a flag and is cleared before dispatch. For example, 0x4089 gives hasRow
		// true and type code 137.
		bool hasRow = (typeName & 0x4000) == 0x4000;
		typeName = (short)(typeName & ~0x4000);

		Entry x = new Entry(EntryKind.Text);
		x.SetLink(GetLink(uriName));

		if( typeName == 46 ) {
			int flag = reader.ReadByte();
			x.SetValue(flag == 1 ? StringTable.LookupString(-1936596048) : StringTable.LookupString(-1936596052));
		} else if( typeName == 137 ) {
			short valueIndex = reader.ReadInt16();
			// With the flag set, valueIndex names a type row and an inline label follows. Without
			// it, valueIndex names an existing link.
			if( hasRow ) {
				CatalogRow row = GetTypeRow(valueIndex);
				string label = reader.ReadString();
				x.SetValue(new CatalogLink(label, row));
			} else {
				x.SetValue(GetLink(valueIndex));
			}
		} else {
			switch( typeName ) {
				// These codes read no further bytes and leave the entry's value null.
				case 749:
				case 750:
				case 751:
					break;
				case 744:
					switch( reader.ReadByte() ) {
						case 1: {
							uint color = reader.ReadUInt32();
							// One selector byte picks the encoding. 1 reads a UInt32 that is
							// either 0xFFFFFF, mapped to a fixed string, or a value passed to
							// NameTable.GetName. 2 reads an inline string. Any other value throws.
							if( color == 0xFFFFFF ) {
								x.SetValue(StringTable.LookupString(-1936619795));
							} else {
								x.SetValue(NameTable.GetName(color));
							}
							break;
						}
						case 2:
							x.SetValue(reader.ReadString());
							break;
						default:
							throw new NotSupportedException();
					}
					break;
				case 745:
					using( StringWriter writer = new StringWriter(CultureInfo.InvariantCulture) ) {
						byte format = reader.ReadByte();
						// The count is the number of elements. With format 1, count 3 and start 5,
						// the output is "5,6,7".
						int count = reader.ReadInt32();
						switch( format ) {
							case 1:
								// Consecutive values: one start value, then count numbers from it.
								int start = reader.ReadInt32();
								for( int i = 0; i < count; i++ ) {
									if( i != 0 ) {
										writer.Write(',');
									}
									writer.Write((start + i).ToString());
								}
								x.SetValue(writer.ToString());
								break;
							case 2:
								// For format 2, with count 3 and bytes 1, 2 and 9, the output is
								// "1,2,9". Format 3 works the same way but reads UInt16 values.
								for( int i = 0; i < count; i++ ) {
									if( i != 0 ) {
										writer.Write(',');
									}
									int number = reader.ReadByte();
									writer.Write(number.ToString());
								}
								x.SetValue(writer.ToString());
								break;
							case 3:
								for( int i = 0; i < count; i++ ) {
									if( i != 0 ) {
										writer.Write(',');
									}
									int number = reader.ReadUInt16();
									writer.Write(number.ToString());
								}
								x.SetValue(writer.ToString());
								break;
							case 4:
								throw new NotSupportedException();
							default:
								throw new NotSupportedException();
						}
					}
					break;
				case 746:
					x.SetValue(TextCodec.Decode(reader));
					break;
				case 747:
				case 752:
					// Each element is three compact doubles joined by commas, and elements are
					// separated by spaces. With count 2, the output takes the form "a,b,c d,e,f".
					// The invariant-culture writer keeps decimal points from being confused with
					// the comma separators.
					using( StringWriter writer = new StringWriter(CultureInfo.InvariantCulture) ) {
						int count = reader.ReadInt32();
						for( int i = 0; i < count; i++ ) {
							if( i != 0 ) {
								writer.Write(' ');
							}
							for( int j = 0; j < 3; j++ ) {
								if( j != 0 ) {
									writer.Write(',');
								}
								writer.Write(reader.ReadCompactDouble());
							}
						}
						x.SetValue(writer.ToString());
					}
					break;
				case 748:
					// Same layout as above, but each element has two numbers.
					using( StringWriter writer = new StringWriter(CultureInfo.InvariantCulture) ) {
						int count = reader.ReadInt32();
						for( int i = 0; i < count; i++ ) {
							if( i != 0 ) {
								writer.Write(' ');
							}
							for( int j = 0; j < 2; j++ ) {
								if( j != 0 ) {
									writer.Write(',');
								}
								writer.Write(reader.ReadCompactDouble());
							}
						}
						x.SetValue(writer.ToString());
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void PopListEntry() {
		Entry x = (Entry)blockStack.Pop();
		if( x.GetKind() != EntryKind.List ) {
			throw new NotSupportedException();
		}
	}

	private void OpenListEntry(CompactReader reader) {
		short typeName = reader.ReadInt16();
		Entry x = new Entry(EntryKind.List);
		// List and array entries start with an empty ArrayList value and stay on the stack until
		// their matching Pop method checks the kind and removes them.
		x.SetValue(new ArrayList());
		x.SetLink(GetLink(typeName));
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
		blockStack.Push(x);
	}

	private void PopArrayEntry() {
		Entry x = (Entry)blockStack.Pop();
		if( x.GetKind() != EntryKind.Array ) {
			throw new NotSupportedException();
		}
	}

	private void OpenArrayEntry(CompactReader reader) {
		short typeName = reader.ReadInt16();
		Entry x = new Entry(EntryKind.Array);
		x.SetValue(new ArrayList());
		x.SetLink(GetLink(typeName));
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
		blockStack.Push(x);
	}

	private void ReadNamedTextEntry(CompactReader reader) {
		short uriName = reader.ReadInt16();
		string uri = reader.ReadString();
		Entry x = new Entry(EntryKind.Text);
		x.SetLink(GetLink(uriName));
		x.SetValue(uri);
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void ReadNamedTypedEntry(CompactReader reader) {
		short uriName = reader.ReadInt16();
		short name = reader.ReadInt16();
		Entry x = new Entry(EntryKind.Object);
		x.SetLink(GetLink(uriName));
		x.SetValue(GetValueBlock(name));
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void ReadTextEntry(CompactReader reader) {
		short uriName = reader.ReadInt16();
		string value = reader.ReadString();
		// This trailing Int16 is read only to advance the reader.
		reader.ReadInt16();
		Entry x = new Entry(EntryKind.Text);
		x.SetLink(GetLink(uriName));
		x.SetValue(value);
		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void ReadMethodCallEntry(CompactReader reader) {
		short uriName = reader.ReadInt16();
		short typeName = reader.ReadInt16();
		short valueIndex = reader.ReadInt16();

		// The two high bits are flags and the low 12 bits are the code. For example, 0x6000 | 603
		// sets both flags, gives code 603 and gives baseTypeName -603. In case 603, attr is
		// checked first.
		bool attr = (typeName & 0x4000) == 0x4000;
		bool entity = (typeName & 0x2000) == 0x2000;
		typeName &= 0xfff;

		Entry x = new Entry(EntryKind.Object);
		x.SetLink(GetLink(uriName));

		short baseTypeName = (short)-(typeName & 0xfff);

		Block stagingList = new Block();
		// The row is looked up from the negated code before the switch, so this lookup happens
		// even for codes that then throw.
		stagingList.SetRow(GetTypeRow(baseTypeName));

		switch( typeName ) {
			case 602:
				CatalogLabel label = GetLabel(valueIndex);
				stagingList.GetItems().Add(label);
				break;
			case 189:
			case 603:
				if( attr ) {
					Block block = GetValueBlock(valueIndex);
					stagingList.GetItems().Add(block);
				} else if( entity ) {
					Block x2 = new Block();
					x2.SetRow(new CatalogRow(StringTable.LookupString(-1936595986)));

					CatalogLabel y2 = GetLabel(valueIndex);
					x2.GetItems().Add(y2);
					stagingList.GetItems().Add(x2);
				} else {
					string s = stringTable[valueIndex] as string;
					stagingList.GetItems().Add(s);
				}
				break;
			case 634:
				CatalogLink link = GetLink(valueIndex);
				stagingList.GetItems().Add(link);
				break;
			default:
				throw new NotSupportedException(StringTable.LookupString(-1936596921));
		}

		x.SetValue(stagingList);

		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}

	private void ReadObjectEntry(CompactReader reader) {
		short uriName = reader.ReadInt16();
		short valueIndex = reader.ReadInt16();

		object value = GetStoredValue(valueIndex);

		Block x = new Block();
		// The stored value is wrapped in a block using the same -603 row that ReadMethodCallEntry
		// uses for code 603.
		x.SetRow(GetTypeRow(-603));
		x.GetItems().Add(value);

		Entry y = new Entry(EntryKind.Object);
		y.SetLink(GetLink(uriName));
		y.SetValue(x);
		Block z = (Block)blockStack.Peek();
		z.GetEntries().Add(y);
	}

	private void PopValue(CompactReader reader) {
		blockStack.Pop();
	}

	private void ReadObjectArgument(CompactReader reader) {
		short valueIndex = reader.ReadInt16();
		object value = GetStoredValue(valueIndex);
		Block stagingList = new Block();
		stagingList.SetRow(GetTypeRow(-603));
		stagingList.GetItems().Add(value);
		ReadBlockHeader(stagingList, reader);
	}

	private void OpenValueBlock(CompactReader reader) {
		short typeName = reader.ReadInt16();
		reader.ReadByte();

		Block x = new Block();
		x.SetRow(GetTypeRow(typeName));

		blockStack.Push(x);
		// The same block instance is both pushed and stored in values, so entries added while it
		// is on the stack also appear through values.
		values.Add(x);
	}

	private void ReadStringTableEntry(CompactReader reader) {
		short id = reader.ReadInt16();
		string prefix = reader.ReadString();

		// Only one-character values are rewritten, through a looked-up format string that receives
		// the id and that character. Longer strings and null are stored as read.
		if( prefix != null && prefix.Length == 1 ) {
			prefix = string.Format(StringTable.LookupString(-1936596895), id, prefix);
		}
		stringTable.Add(id, prefix);
	}

	private void ReadStringOperand(CompactReader reader) {
		string s = reader.ReadString();
		AddStringOperand(s);
	}

	private void AddStringOperand(string s) {
		Block x = (Block)blockStack.Peek();
		if( liveBlocks.Contains(x) ) {
			x.GetItems().Add(s);
			return;
		}

		AddText(x, s);
	}

	private void ReadAndAddString(CompactReader reader) {
		string s = reader.ReadString();
		reader.ReadInt16();
		AddStringOperand(s);
	}

	private void AddStringFromTable(CompactReader reader) {
		short id = reader.ReadInt16();
		// A missing or non-string id passes null on to AddStringOperand.
		string s = stringTable[id] as string;
		AddStringOperand(s);
	}

	private void ReadTypeReferenceEntry(CompactReader reader) {
		short typeId = reader.ReadInt16();
		short assemblyId = reader.ReadInt16();

		string label = reader.ReadString();
		// Only the low 12 bits of the id are used for the nameTable lookup.
		assemblyId &= 0xfff;

		string uri = (string)nameTable[assemblyId];
		CatalogRow row = null;
		// The label is split at its last dot, so "A.B.C" gives the name "C" and the path "A.B". A
		// label without a dot gets an empty path.
		int i = label.LastIndexOf('.');
		if( i != -1 ) {
			string name = label.Substring(i + 1);
			string path = label.Substring(0, i);
			row = new CatalogRow(name, path, uri);
		} else {
			row = new CatalogRow(label, string.Empty, uri);
		}

		typeReferences.Add(typeId, row);
	}

	private void ReadAssemblyDeclaration(CompactReader reader) {
		string uri = reader.ReadString();
		string prefix = reader.ReadString();

		// An Int16 count is followed by that many Int16 name ids, each resolved through nameTable.
		string[] array = new string[reader.ReadInt16()];
		for( int i = 0; i < array.Length; i++ ) {
			array[i] = (string)nameTable[reader.ReadInt16()];
		}

		Entry x = new Entry(EntryKind.Namespace);
		x.SetLink(new CatalogLink(uri, new CatalogRow(StringTable.LookupString(-1936619724), null, null)));
		x.SetValue(prefix);
		// The namespace is recorded both in assemblyIndex and as a Namespace entry on the current
		// block.
		assemblyIndex.AddNamespace(uri, prefix);

		Block y = (Block)blockStack.Peek();
		y.GetEntries().Add(x);
	}
}
