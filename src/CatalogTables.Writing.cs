/*
 * Turns a tree of Block objects into indented markup text, and defines the name, text and
 * binary-reading types that the tree and its readers use. WriteElement writes a block as a tagged
 * element, with its entries split into attributes, nested property elements and content. Attribute
 * values and other inline blocks go through WriteNode, which writes the brace form `{Name arg,
 * key=value}`. WriteElement and WriteContent call each other to walk nested lists of blocks.
 * Indentation is kept by IndentingWriter, whose level callers must raise and lower in matched
 * pairs around nested output.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;

internal sealed partial class CatalogTables
{
	private static void WriteNode(CatalogTables.Block block, CatalogTables.IndentingWriter writer)
	{
		// Goes to the process console, not to writer, so the markup being built is unaffected.
		if (block.GetName().GetLocalName() == StringTable.LookupString(-1936620806))
		{
			Console.WriteLine();
		}
		writer.Write('{');
		string name = block.GetName().ToString();
		// When the name ends with the looked-up suffix, the last nine characters are dropped. This
		// works only while that suffix stays nine characters long.
		if (name.EndsWith(StringTable.LookupString(-1936596879)))
		{
			name = name.Substring(0, name.Length - 9);
		}
		writer.Write(name);
		// A block with neither arguments nor entries comes out as just `{Name}`.
		if (block.GetArguments().Count > 0 || block.GetEntries().GetCount() > 0)
		{
			if (block.GetArguments().Count > 0)
			{
				writer.Write(' ');
				for (int i = 0; i < block.GetArguments().Count; i++)
				{
					// The separator goes only between items, so three arguments give a, sep, b,
					// sep, c.
					if (i != 0)
					{
						writer.Write(StringTable.LookupString(-1936596991));
					}
					object argument = block.GetArguments()[i];
					if (argument is string)
					{
						writer.Write((string)argument);
					}
					else if (argument is CatalogTables.CatalogRow)
					{
						WriteQualifiedName((CatalogTables.CatalogRow)argument, writer);
					}
					else if (argument is CatalogTables.CatalogLink)
					{
						CatalogTables.CatalogLink link = (CatalogTables.CatalogLink)argument;
						// A link argument writes its raw text, while a link entry value further
						// down uses ToString, which may add a prefix.
						writer.Write(link.GetText());
					}
					else if (argument is CatalogTables.CatalogLabel)
					{
						CatalogTables.CatalogLabel label = (CatalogTables.CatalogLabel)argument;
						writer.Write(label.GetText());
					}
					else if (argument is CatalogTables.Block)
					{
						WriteNode((CatalogTables.Block)argument, writer);
					}
					else
					{
						// Any other argument type aborts the whole write, leaving partial output
						// in writer.
						throw new NotSupportedException();
					}
				}
			}
			if (block.GetEntries().GetCount() > 0)
			{
				writer.Write(' ');
				for (int i = 0; i < block.GetEntries().GetCount(); i++)
				{
					// Arguments and entries share one separator run. With two arguments and one
					// entry the output is `a`, sep, `b`, sep, `k=v`, so the first entry also gets
					// a separator when arguments came before it.
					if (i != 0 || block.GetArguments().Count > 0)
					{
						writer.Write(StringTable.LookupString(-1936596991));
					}
					CatalogTables.Entry entry = block.GetEntries().GetItem(i);
					// A null entry name writes nothing, so the output then starts directly with
					// '='.
					WriteName(entry.GetName(), block.GetName(), writer);
					writer.Write('=');
					object value = entry.GetValue();
					if (value is string)
					{
						writer.Write((string)value);
					}
					else if (value is CatalogTables.Block)
					{
						WriteNode((CatalogTables.Block)value, writer);
					}
					else if (value is CatalogTables.CatalogLink)
					{
						writer.Write(value.ToString());
					}
					else
					{
						throw new NotSupportedException();
					}
				}
			}
		}
		writer.Write('}');
	}

	private static void WriteElement(CatalogTables.Block block, CatalogTables.IndentingWriter writer)
	{
		writer.Write('<');
		CatalogTables.CatalogRow name = block.GetName();
		WriteQualifiedName(name, writer);
		ArrayList attributes = new ArrayList();
		ArrayList propertyElements = new ArrayList();
		CatalogTables.Entry content = null;
		// Sorts entries into attributes, property elements and a single content entry. If several
		// Content entries exist, the last one wins.
		foreach (CatalogTables.Entry entry in block.GetEntries())
		{
			switch (entry.GetKind())
			{
				case CatalogTables.EntryKind.Value:
				case CatalogTables.EntryKind.Declaration:
				case CatalogTables.EntryKind.Namespace:
					attributes.Add(entry);
					break;
				case CatalogTables.EntryKind.Content:
					content = entry;
					break;
				case CatalogTables.EntryKind.List:
				case CatalogTables.EntryKind.Dictionary:
					propertyElements.Add(entry);
					break;
				case CatalogTables.EntryKind.Complex:
					// A complex value that IsTriviallyEmpty accepts stays inline as an attribute
					// written in brace form. Any other complex value needs a full property
					// element.
					if (!IsTriviallyEmpty(entry.GetValue()))
					{
						propertyElements.Add(entry);
					}
					else
					{
						attributes.Add(entry);
					}
					break;
			}
		}
		foreach (CatalogTables.Entry attribute in attributes)
		{
			writer.Write(' ');
			WriteName(attribute.GetName(), block.GetName(), writer);
			writer.Write('=');
			writer.Write('"');
			switch (attribute.GetKind())
			{
				case CatalogTables.EntryKind.Value:
				case CatalogTables.EntryKind.Declaration:
				case CatalogTables.EntryKind.Namespace:
					writer.Write(attribute.GetValue().ToString());
					break;
				case CatalogTables.EntryKind.Complex:
					// This cast assumes every complex attribute value is a Block.
					WriteNode((CatalogTables.Block)attribute.GetValue(), writer);
					break;
				default:
					throw new NotSupportedException();
			}
			writer.Write('"');
		}
		if (content != null || propertyElements.Count > 0)
		{
			writer.Write('>');
			if (propertyElements.Count > 0 || content.GetValue() is IList)
			{
				writer.WriteLine();
			}
			writer.SetIndentLevel(writer.GetIndentLevel() + 1);
			foreach (CatalogTables.Entry propertyElement in propertyElements)
			{
				// Each property element is wrapped in tags named owner name, '.', property name,
				// with its value indented one level deeper.
				writer.Write('<');
				WriteQualifiedName(block.GetName(), writer);
				writer.Write('.');
				WriteName(propertyElement.GetName(), block.GetName(), writer);
				writer.Write('>');
				writer.WriteLine();
				writer.SetIndentLevel(writer.GetIndentLevel() + 1);
				WriteContent(propertyElement, writer);
				writer.SetIndentLevel(writer.GetIndentLevel() - 1);
				writer.Write(StringTable.LookupString(-1936596970));
				WriteQualifiedName(block.GetName(), writer);
				writer.Write('.');
				WriteName(propertyElement.GetName(), block.GetName(), writer);
				writer.Write('>');
				writer.WriteLine();
			}
			if (content != null)
			{
				WriteContent(content, writer);
			}
			writer.SetIndentLevel(writer.GetIndentLevel() - 1);
			writer.Write(StringTable.LookupString(-1936596970));
			WriteQualifiedName(block.GetName(), writer);
			writer.Write('>');
		}
		else
		{
			writer.Write(StringTable.LookupString(-1936596961));
		}
		// Every element ends with a newline, so sibling elements in a list each start on their own
		// line.
		writer.WriteLine();
	}

	private static void WriteName(CatalogTables.CatalogLink name, CatalogTables.CatalogRow owner, System.IO.TextWriter writer)
	{
		// A null name writes nothing. Otherwise ToString is used, which for a CatalogLink may add
		// a prefix.
		if (name != null)
		{
			writer.Write(name.ToString());
		}
	}

	/// <summary>
	/// Writes an entry value as markup body: lists item by item, strings raw, blocks as elements. A
	/// null or any other value throws NotSupportedException.
	/// </summary>
	private static void WriteContent(CatalogTables.Entry entry, CatalogTables.IndentingWriter writer)
	{
		string text = null;
		CatalogTables.Block child = null;
		object value = entry.GetValue();
		IList list = value as IList;
		if (list != null)
		{
			// A single-item list under the matching entry name is checked for a wrapper block. If
			// the block's qualified name matches the looked-up parts and it holds no arguments and
			// exactly one Content entry, only that inner content is written and the wrapper
			// element is skipped.
			if (entry.GetName() != null && entry.GetName().GetText() == StringTable.LookupString(-1936596955) && list.Count == 1)
			{
				child = list[0] as CatalogTables.Block;
				if (child != null
					&& child.GetName().GetLocalName() == StringTable.LookupString(-1936599893)
					&& child.GetName().GetPrefix() == StringTable.LookupString(-1936605862)
					&& child.GetName().GetUri() == StringTable.LookupString(-1936619589)
					&& child.GetArguments().Count == 0
					&& child.GetEntries().GetCount() == 1
					&& child.GetEntries().GetItem(0).GetKind() == CatalogTables.EntryKind.Content)
				{
					WriteContent(child.GetEntries().GetItem(0), writer);
					return;
				}
			}
			foreach (object item in list)
			{
				// List items may mix raw text and elements, and they are written back to back with
				// no separator.
				text = item as string;
				if (text != null)
				{
					writer.Write(text);
				}
				else
				{
					child = item as CatalogTables.Block;
					if (child != null)
					{
						WriteElement(child, writer);
					}
					else
					{
						throw new NotSupportedException();
					}
				}
			}
			return;
		}
		text = value as string;
		if (text != null)
		{
			writer.Write(text);
			return;
		}
		child = value as CatalogTables.Block;
		if (child != null)
		{
			WriteElement(child, writer);
			return;
		}
		throw new NotSupportedException();
	}

	/// <summary>
	/// Delegates to CatalogRow.ToString, so a set namespace name is written as a qualifier before
	/// the local name.
	/// </summary>
	private static void WriteQualifiedName(CatalogTables.CatalogRow name, System.IO.TextWriter writer)
	{
		writer.Write(name.ToString());
	}

	/// <summary>
	/// Pairs a text with an optional qualified name, and the qualified name decides how ToString
	/// renders the text.
	/// </summary>
	private sealed class CatalogLink
	{
		private CatalogTables.CatalogRow qualifiedName;
		private string text;
		public CatalogLink(string text)
		{
			this.text = text;
		}

		public CatalogLink(string text, CatalogTables.CatalogRow qualifiedName)
		{
			this.text = text;
			this.qualifiedName = qualifiedName;
		}

		public override string ToString()
		{
			// The special form applies only when the prefix and uri are null. A row built with the
			// one-argument CatalogRow constructor has empty strings there, so it never matches.
			if (qualifiedName != null
				&& qualifiedName.GetLocalName() == StringTable.LookupString(-1936619724)
				&& qualifiedName.GetPrefix() == null
				&& qualifiedName.GetUri() == null)
			{
				// Empty or null text gives a fixed looked-up string. Other text gets a looked-up
				// prefix in front of it.
				if (text == null || text.Length == 0)
				{
					return StringTable.LookupString(-1936619581);
				}
				return StringTable.LookupString(-1936619561) + text;
			}
			return text;
		}

		public CatalogTables.CatalogRow GetQualifiedName()
		{
			return qualifiedName;
		}

		public string GetText()
		{
			return text;
		}
	}

	/// <summary>
	/// Reads a stream whose doubles are stored in a tagged compact form and whose integers may be
	/// varint-encoded.
	/// </summary>
	private sealed class CompactReader : System.IO.BinaryReader
	{
		public CompactReader(System.IO.Stream input) : base(input)
		{
		}

		public double ReadCompactDouble()
		{
			// The tag byte selects the encoding. Tags 1–3 need no further bytes, tag 4 reads 4
			// more bytes and tag 5 reads 8 more. Any other tag throws.
			byte kind = ReadByte();
			switch (kind)
			{
				case 1:
					return 0d;
				case 2:
					return 1d;
				case 3:
					return -1d;
				case 4:
					// A fixed-point value in millionths. For example, 2500000 gives 2.5 and -1
					// gives -0.000001.
					double scaled = ReadInt32();
					return scaled * 1e-06;
				case 5:
					return ReadDouble();
				default:
					throw new NotSupportedException();
			}
		}

		public int ReadVarInt()
		{
			// Uses 7 bits per byte with the low bits first, and a set high bit means another byte
			// follows. For example, bytes 0xAC 0x02 give 44 + 2×128 = 300.
			return Read7BitEncodedInt();
		}
	}

	/// <summary>
	/// Wraps another TextWriter and puts indentLevel copies of indentString before the first write
	/// of each line.
	/// </summary>
	private sealed class IndentingWriter : System.IO.TextWriter
	{
		private int indentLevel;
		/// <summary>
		/// Starts false, so nothing written before the first WriteLine is indented.
		/// </summary>
		private bool atLineStart;
		private System.IO.TextWriter innerWriter;
		private string indentString = StringTable.LookupString(-1936617966);
		public IndentingWriter(System.IO.TextWriter innerWriter)
		{
			this.innerWriter = innerWriter;
		}

		public override void Write(bool value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(char value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(double value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(long value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(char[] buffer)
		{
			WriteIndent();
			innerWriter.Write(buffer);
		}

		public override void Write(int value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(object value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(float value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(string value)
		{
			WriteIndent();
			innerWriter.Write(value);
		}

		public override void Write(string format, params object[] args)
		{
			WriteIndent();
			innerWriter.Write(format, args);
		}

		public override void Write(string format, object arg0)
		{
			WriteIndent();
			innerWriter.Write(format, arg0);
		}

		public override void Write(char[] buffer, int index, int count)
		{
			WriteIndent();
			innerWriter.Write(buffer, index, count);
		}

		public override void Write(string format, object arg0, object arg1)
		{
			WriteIndent();
			innerWriter.Write(format, arg0, arg1);
		}

		private void WriteIndent()
		{
			// Only WriteLine calls set atLineStart. Newlines inside strings passed to Write, or
			// inside a WriteLine string, therefore start lines that get no indent.
			if (atLineStart)
			{
				// A level of zero or below writes no indent at all.
				for (int i = 0; i < indentLevel; i++)
				{
					innerWriter.Write(indentString);
				}
				atLineStart = false;
			}
		}

		public override void WriteLine()
		{
			WriteIndent();
			innerWriter.WriteLine();
			atLineStart = true;
		}

		public override void WriteLine(bool value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(char value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(double value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(char[] buffer)
		{
			WriteIndent();
			innerWriter.WriteLine(buffer);
			atLineStart = true;
		}

		public override void WriteLine(int value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(long value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(object value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(float value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(string value)
		{
			WriteIndent();
			innerWriter.WriteLine(value);
			atLineStart = true;
		}

		public override void WriteLine(string format, object arg0)
		{
			WriteIndent();
			innerWriter.WriteLine(format, arg0);
			atLineStart = true;
		}

		public override void WriteLine(string format, params object[] args)
		{
			WriteIndent();
			innerWriter.WriteLine(format, args);
			atLineStart = true;
		}

		public override void WriteLine(string format, object arg0, object arg1)
		{
			WriteIndent();
			innerWriter.WriteLine(format, arg0, arg1);
			atLineStart = true;
		}

		public override void WriteLine(char[] buffer, int index, int count)
		{
			WriteIndent();
			innerWriter.WriteLine(buffer, index, count);
			atLineStart = true;
		}

		public override System.Text.Encoding Encoding
		{
			get
			{
				return innerWriter.Encoding;
			}
		}

		public int GetIndentLevel()
		{
			return indentLevel;
		}

		/// <summary>
		/// Not range-checked. Callers must pair each raise with a matching lower, as WriteElement
		/// does.
		/// </summary>
		public void SetIndentLevel(int level)
		{
			indentLevel = level;
		}
	}

	private sealed class CatalogLabel
	{
		private string text;
		public CatalogLabel(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}

		public string GetText()
		{
			return text;
		}
	}

	/// <summary>
	/// Holds a local name, prefix, uri and optional namespace name. Fields are set only in
	/// constructors, so a changed name means a new instance.
	/// </summary>
	private sealed class CatalogRow
	{
		private string uri;
		private string localName;
		private string prefix;
		private string namespaceName;
		public CatalogRow(string localName)
		{
			this.localName = localName;
			// The short form uses empty strings, not null, for prefix and uri, and this affects
			// comparisons such as CatalogLink.ToString.
			prefix = string.Empty;
			uri = string.Empty;
		}

		public CatalogRow(string localName, string prefix, string uri)
		{
			this.localName = localName;
			this.prefix = prefix;
			this.uri = uri;
		}

		public CatalogRow(string localName, string prefix, string uri, string namespaceName)
		{
			this.localName = localName;
			this.prefix = prefix;
			this.uri = uri;
			this.namespaceName = namespaceName;
		}

		/// <summary>
		/// Returns a copy with the namespace name replaced and leaves this instance unchanged.
		/// </summary>
		public CatalogTables.CatalogRow WithNamespace(string namespaceName)
		{
			return new CatalogTables.CatalogRow(localName, prefix, uri, namespaceName);
		}

		public override string ToString()
		{
			// With namespaceName "ns" and localName "Item", the result is "ns", the looked-up
			// separator, then "Item". A null or empty namespace name gives just "Item".
			if (namespaceName != null && namespaceName.Length != 0)
			{
				return namespaceName + StringTable.LookupString(-1936619560) + localName;
			}
			return localName;
		}

		public string GetUri()
		{
			return uri;
		}

		public string GetLocalName()
		{
			return localName;
		}

		public string GetPrefix()
		{
			return prefix;
		}

		public string GetNamespaceName()
		{
			return namespaceName;
		}
	}

	internal sealed partial class NameTable
	{
		/// <summary>
		/// The private constructor means the type is used only through its static members.
		/// </summary>
		private NameTable()
		{
		}

		/// <summary>
		/// Built once by BuildTable when the type is first initialized. Readonly fixes the
		/// reference but not the entries in the table.
		/// </summary>
		private static readonly System.Collections.Hashtable table = BuildTable();
	}
}
