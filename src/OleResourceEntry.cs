/*
 * Loads a resource set from one of two sources: a named stream inside an OLE compound storage
 * file, or, when a subset is present, the bytes that the subset's query returns. Both paths put
 * the data in a memory stream. LoadFromStream then picks a binary or ResX reader from the first
 * four bytes. The entry object may be a stream name string or a stream info record. GetSourceCore,
 * WriteName and ToString combine it with the directory name and the inherited resource name to
 * identify and label the entry.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Resources;

using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using ZenviNex;


internal sealed class OleResourceEntry : ImageTypes
{

    private readonly string directoryName;

    private readonly object resourceEntry;

    public OleResourceEntry(string directoryname, string id, object resourcenameenum, ItemCallback itemCallback, ProcessCallback progressCallback)
		: base(id, itemCallback,progressCallback)
	{
		this.directoryName = directoryname;
        this.resourceEntry = resourcenameenum;

        ValidateResourceSet();
	}

    public OleResourceEntry(IFileSet parent, string directoryname, string resourcename, object resourcenameenum, ItemCallback itemCallback, ProcessCallback progressCallback)
		: base(parent, resourcename, itemCallback, progressCallback)
	{
		this.directoryName = directoryname;
        this.resourceEntry = resourcenameenum;

        ValidateResourceSet();
	}

    protected override object GetSourceCore()
    {

        // Falls back to the inherited resource name when no entry object was given.
        if (this.resourceEntry == null)
        {
            return this.resourceName;
        }

        return this.resourceEntry;
    }

    protected override void WriteName(System.IO.StringWriter sw, object o)
    {

        IFileSet os = this.GetSubset();

        if (os == null)
        {

            if (o == null)
            {

                sw.Write((object)this);

            }
            else
            {

                sw.Write("{0} ({1})", (object)this, (object)this.GetPathOf(o));

            }

        }
        else
        {

            // With a subset, the label is the subset's name for the entry rather than this
            // object's text form.
            string s = os.GetNameOf(this.resourceEntry);

            if (o == null)
            {

                sw.Write(s);

            }
            else
            {

                sw.Write("{0} ({1})", (object)s, (object)this.GetPathOf(o));

            }

        }

    }

    protected override System.Resources.ResourceSet LoadResourceSet()
    {
        System.Resources.ResourceSet rs = null;

        IFileSet os = this.GetSubset();

        if (os == null)
        {

            // The storage is opened on each load and released in the outer finally block, even if
            // the stream lookup or copy throws.
            OleHelper.IStorage oleStorage = ZenviNex.OleHelper.OpenStorage(this.directoryName, false);

            try
            {

                string storageName = this.resourceEntry as string;

                if (storageName == null)
                {

                    // A non-string entry is cast to stream info; an entry of any other type throws
                    // InvalidCastException here.
                    storageName = ((ZenviNex.OleHelper.OleStreamInfo)(this.resourceEntry)).Name;

                }

                OleHelper.IStream oleStream = OleHelper.OpenStream(oleStorage, storageName);

                // If the stream is not found, rs stays null and the method returns null.
                if (oleStream != null)
                {

                    try
                    {

                        System.IO.MemoryStream m = new System.IO.MemoryStream();

                        ZenviNex.OleHelper.OleStreamInfo llStatstg;

                        OleHelper.IStream dest = OleHelper.CreateComStream(m);
                        // Stat supplies the stream size, so CopyTo copies the whole stream once
                        // the seek has moved to its start.
                        oleStream.Stat(out llStatstg, 0);

                        long length = llStatstg.Size;


                        oleStream.Seek(0, 0);
                        //copying oleStream into memstream:


                        oleStream.CopyTo(dest, length, null);

                        // Writing through the COM wrapper leaves the memory stream at its end, so
                        // it is rewound before it is read.
                        m.Position = 0;

                        rs = LoadFromStream(m);

                    }
                    finally
                    {

                        OleHelper.ReleaseComObject(oleStream, false);

                    }
                }

            }
            finally
            {

                OleHelper.ReleaseComObject(oleStorage, false);

            }

        }
        else
        {

            // The load returns null if the query result is not a block source.
            IBlockSource ta = os.Query(this.resourceEntry, 0, null, this.GetTypeResolver(), this.GetAliasResolver()) as IBlockSource;

            if (ta == null)
            {

                return null;

            }

            System.IO.Stream ms = new System.IO.MemoryStream(ta.GetBytes());

            rs = LoadFromStream(ms);
        }

        return rs;
    }

    private static System.Resources.ResourceSet LoadFromStream(System.IO.Stream stream)
    {
        System.Resources.IResourceReader reader = null;

        // A stream under four bytes cannot hold the binary resource header number, so it goes to
        // the ResX reader.
        if (stream.Length < 4)
        {

            reader = new System.Resources.ResXResourceReader(stream);

        }
        else
        {

            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

            uint cookie = br.ReadUInt32();

            // Rewinds after peeking so that the chosen reader also sees the header bytes.
            stream.Position = 0;

            if (cookie == (uint)ResourceManager.MagicNumber)
            {

                reader = new System.Resources.ResourceReader(stream);

            }
            else
            {

                reader = new System.Resources.ResXResourceReader(stream);

            }

        }

        return new System.Resources.ResourceSet(reader);
    }

    public override string ToString()
    {

        // With both names set, the result is "directory (resource)". With only one set, that name
        // alone is returned.
        if (this.directoryName == null)
        {

            return this.resourceName;

        }
        else if (this.resourceName == null)
        {

            return this.directoryName;

        }
        else
        {

            return string.Format("{0} ({1})", this.directoryName, this.resourceName);

        }

    }

}
