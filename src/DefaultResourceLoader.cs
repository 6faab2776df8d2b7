using System.IO;
using System.Runtime.CompilerServices;

internal sealed class DefaultResourceLoader : IImageLoader
{
	private readonly bool fallbackToDecoder;

	internal static readonly string[] entryNames;

	public DefaultResourceLoader()
	{
	}

	public DefaultResourceLoader(bool fallbackToDecoder)
	{
		this.fallbackToDecoder = fallbackToDecoder;
	}

	static DefaultResourceLoader()
	{
		entryNames = new string[]
		{
			StringTable.LookupString(-1936661398),
			StringTable.LookupString(-1936661401),
			StringTable.LookupString(-1936510107),
			StringTable.LookupString(-1936661424),
			StringTable.LookupString(-1936510101),
			StringTable.LookupString(-1936660583),
			StringTable.LookupString(-1936660563),
			StringTable.LookupString(-1936661246),
			StringTable.LookupString(-1936661239),
			StringTable.LookupString(-1936510082),
			StringTable.LookupString(-1936510203),
			StringTable.LookupString(-1936510200),
			StringTable.LookupString(-1936661430),
			StringTable.LookupString(-1936510177),
			StringTable.LookupString(-1936660560),
			StringTable.LookupString(-1936510174),
			StringTable.LookupString(-1936661493),
			StringTable.LookupString(-1936661391),
			StringTable.LookupString(-1936510167),
			StringTable.LookupString(-1936661310),
			StringTable.LookupString(-1936510148),
			StringTable.LookupString(-1936510013),
			StringTable.LookupString(-1936509994),
			StringTable.LookupString(-1936509987),
			StringTable.LookupString(-1936509984),
			StringTable.LookupString(-1936661303),
			StringTable.LookupString(-1936509961),
			StringTable.LookupString(-1936509958),
			StringTable.LookupString(-1936510079),
			StringTable.LookupString(-1936510060),
			StringTable.LookupString(-1936510056),
			StringTable.LookupString(-1936661467),
			StringTable.LookupString(-1936510033),
			StringTable.LookupString(-1936661373),
			StringTable.LookupString(-1936661344),
			StringTable.LookupString(-1936661321),
			StringTable.LookupString(-1936661461),
			StringTable.LookupString(-1936661442),
			StringTable.LookupString(-1936510029),
			StringTable.LookupString(-1936510905),
			StringTable.LookupString(-1936661354),
			StringTable.LookupString(-1936661347),
			StringTable.LookupString(-1936661474),
			StringTable.LookupString(-1936510901),
			StringTable.LookupString(-1936661281),
			StringTable.LookupString(-1936661278),
			StringTable.LookupString(-1936661271),
			StringTable.LookupString(-1936661318),
			StringTable.LookupString(-1936661170),
			StringTable.LookupString(-1936661166),
			StringTable.LookupString(-1936661146),
			StringTable.LookupString(-1936661139),
			StringTable.LookupString(-1936661122),
			StringTable.LookupString(-1936510882),
			StringTable.LookupString(-1936661220)
		};
	}

	public IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, params object[] args)
	{
		string text = null;
		if (args != null && args.Length > 0)
		{
			text = (string)args[0];
		}
		string extension = Path.GetExtension(text);
		IRecordCollection records = MediaFile.FromBytes(data, extension);
		if (records == null)
		{
			return null;
		}
		records.Clear();
		if (this.fallbackToDecoder)
		{
			try
			{
				return records.GetFirstView();
			}
			catch
			{
				return records.GetFirstRegion().OpenDecoder();
			}
		}
		return records.GetFirstView();
	}

	public IImageFrame ConvertStream(Stream stream, string fileName, ItemCallback itemCallback, ProcessCallback progressCallback, params object[] args)
	{
		string extension = Path.GetExtension(fileName);
		IRecordCollection records = MediaFile.FromStream(stream, extension, progressCallback);
		if (records == null)
		{
			return null;
		}
		records.Clear();
		if (this.fallbackToDecoder)
		{
			try
			{
				return records.GetFirstView();
			}
			catch
			{
				return records.GetFirstRegion().OpenDecoder();
			}
		}
		return records.GetFirstView();
	}

	public IImageFrame ConvertFile(string fileName, ItemCallback itemCallback, ProcessCallback progressCallback, params object[] args)
	{
		IImageFrame frame = null;
		bool flag = true;
		ExtractionProgress progress = new ExtractionProgress(fileName);
		if (progressCallback != null)
		{
			progressCallback(progress);
			flag = progress.ShouldContinue();
		}
		if (flag)
		{
			progress.SetCancelled(true);
			IRecordCollection records = new MediaFile(fileName);
			if (records != null)
			{
				records.Clear();
				if (this.fallbackToDecoder)
				{
					try
					{
						frame = records.GetFirstView();
					}
					catch
					{
						frame = records.GetFirstRegion().OpenDecoder();
					}
				}
				else
				{
					frame = records.GetFirstView();
				}
				progress.SetBytesDone(new FileInfo(fileName).Length);
				progress.SetFinished(true);
				if (progressCallback != null)
				{
					progressCallback(progress);
					flag = progress.ShouldContinue();
				}
			}
		}
		return frame;
	}

	[SpecialName]
	public string[] GetSupportedExtensions()
	{
		return DefaultResourceLoader.entryNames;
	}
}
