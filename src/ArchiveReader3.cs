using System;                                   // ArgumentNullException, DateTime, Exception
using System.Collections;                       // ArrayList, ICollection, IDictionary, IEnumerator, IList, Hashtable, SortedList

using System.Globalization;                     // CultureInfo

using System.IO;                                // Directory, File, FileInfo, FileStream, MemoryStream, Path, Stream

using ICSharpCode.SharpZipLib.Tar;              // TarEntry, TarInputStream

/// <summary>Represents the TAR archive format.</summary>
internal sealed class ArchiveReader3 : ArchiveBase
{
  private Stream _stream;
  private string _fileName;
  private IList _fileEntries;

  private static readonly string[] ATTRIBUTE_NAMES;

  /// <summary>Initializes a new instance of the ArchiveReader3 class.</summary>
  ///
  /// <param name="fileName">The filename of the source file.</param>
  public ArchiveReader3(string fileName) : base()
  {
    _fileName  = fileName;
    _stream    = File.OpenRead(fileName);
  }

  /// <summary>Initializes a new instance of the ArchiveReader3 class.</summary>
  ///
  /// <param name="stream">The stream to use for taking the source file data.</param>
  /// <param name="fileName">The filename of the source file.</param>
  public ArchiveReader3(Stream stream, string fileName) : base()
  {
    _fileName  = fileName;
    _stream    = stream;
  }

  static ArchiveReader3()
  {
    string[] names = new string[5];
    names[0] = StringTable.LookupString(-1936661973);
    names[1] = StringTable.LookupString(-1936600886);
    names[2] = StringTable.LookupString(-1936661817);
    names[3] = StringTable.LookupString(-1936661802);
    names[4] = StringTable.LookupString(-1936661786);
    ATTRIBUTE_NAMES = names;
  }

  /// <summary>Reads the list of entries of the archive.</summary>
  public override void Refresh()
  {
    if (_stream == null)
      throw new ArgumentNullException();

    _fileEntries = new ArrayList();
    _stream.Position = 0;

    TarInputStream archive      = new TarInputStream(_stream);
    TarEntry       archiveEntry = null;

    while((archiveEntry = archive.GetNextEntry()) != null)
      _fileEntries.Add(ExternFileSystemEntry(archiveEntry));
  }

  /// <summary>Closes the source stream of the archive.</summary>
  public override void Close()
  {
    if (_stream != null)
    {
      _stream.Close();
      _stream = null;
    }
  }

  /// <summary>Gets the archive format name.</summary>
  public override string GetBasePath()
  {
    return StringTable.LookupString(-1936371518);
  }

  public override string GetCurrentPath()
  {
    return null;
  }

  /// <summary>Gets the names of the attributes of an entry.</summary>
  public override string[] ListEntries()
  {
    return ATTRIBUTE_NAMES;
  }

  /// <summary>Gets the last segment of the name of an entry.</summary>
  ///
  /// <param name="input">An entry.</param>
  public override string GetDisplayName(object input)
  {
    if (input == null)
      return null;
    return ArchiveBase.GetLastSegment(input.ToString(), new char[] { '/' });
  }

  /// <summary>Gets the leading path of the name of an entry.</summary>
  ///
  /// <param name="input">An entry.</param>
  public override string GetFullName(object input)
  {
    if (input == null)
      return null;
    return ArchiveBase.GetLeadingPath(input.ToString(), new char[] { '/' });
  }

  /// <summary>Get the attributes of an entry.</summary>
  ///
  /// <param name="input">An entry.</param>
  ///
  /// <returns>The attributes of the entry.</returns>
  public override IDictionary GetMetadata(object input)
  {
    EntryInfo fileEntry = input as EntryInfo;

    if (fileEntry == null)
      return null;

    IDictionary attributes = new Hashtable();

    if (fileEntry.IsDirectory)
      attributes[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
    else
    {
      attributes[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(input), true);
      attributes[StringTable.LookupString(-1936600886)] = fileEntry.Size.ToString(StringTable.LookupString(-1936661954));
    }

    attributes[StringTable.LookupString(-1936661817)] = fileEntry.ModTime;
    attributes[StringTable.LookupString(-1936661802)] = fileEntry.GroupName;
    attributes[StringTable.LookupString(-1936661786)] = fileEntry.UserName;

    return attributes;
  }

  /// <param name="element">An element.</param>
  public override bool IsFolder(object element)
  {
    return false;
  }

  /// <summary>Check whether an element is a directory.</summary>
  ///
  /// <param name="input">An element.</param>
  public override bool IsFile(object input)
  {
    EntryInfo element = input as EntryInfo;

    if (element != null)
      return element.IsDirectory;
    return input.ToString().EndsWith(StringTable.LookupString(-1936486088));
  }

  /// <summary>Check whether the source stream is open.</summary>
  ///
  /// <param name="input">An element.</param>
  public override bool IsReadable(object input)
  {
    return ((_stream != null) ? true : false);
  }

  /// <summary>Retrieves an element from the archive.</summary>
  ///
  /// <param name="input">A path or name specifying the element to retrieve.</param>
  public override object Run(object input, int maximumFileSize, IImageLoader loader, ItemCallback onItem, ProcessCallback onProgress)
  {
    object element = null;

    if (IsFile(input))
      return null;

    if (_stream == null)
      return null;

    _stream.Position = 0;

    string fileName = input.ToString();

    TarInputStream archive      = new TarInputStream(_stream);
    TarEntry       archiveEntry = null;

    bool unCanceled = true;
    ExtractionProgress c0 = new ExtractionProgress(fileName);
    if (onProgress != null)
    {
      onProgress(c0);
      unCanceled = c0.ShouldContinue();
    }

    if (unCanceled)
    {
      while((archiveEntry = archive.GetNextEntry()) != null)
      {
        if (string.Compare(fileName, archiveEntry.Name, true, CultureInfo.InvariantCulture) == 0)
        {
          bool retrieveElement = true;
          FileEventArgs c = null;
          if (onItem != null)
          {
            c = new FileEventArgs(fileName);
            onItem(c);
            retrieveElement = c.ShouldContinue();
          }
          if (!retrieveElement)
            break;

          long size = archiveEntry.Size;
          int bufferSize = int.MaxValue;
          if (size < bufferSize)
            bufferSize = ((size < 0) ? 0 : (int)size);
          
          c0.SetCancelled(true);

          using (MemoryStream outputStream = new MemoryStream(bufferSize))
          {
            archive.CopyEntryContents(outputStream);
            element = DecodeContent(outputStream.ToArray(), fileName, maximumFileSize, loader, onItem);
            c0.SetBytesDone(outputStream.Length);
          }
          c0.SetFinished(true);
          if (onProgress != null)
          {
            onProgress(c0);
            unCanceled = c0.ShouldContinue();
          }
          break;
        }
        else
        {
          if (onProgress != null)
          {
            onProgress(c0);
            unCanceled = c0.ShouldContinue();
            if (!unCanceled)
              break;
          }
        }
      }
    }
    return element;
  }

  /// <summary>Extract the elements from the archive to a folder specified in argument.</summary>
  ///
  /// <param name="entries">The elements to extract.</param>
  /// <param name="outputFolder">The folder to which the archived elements will be written.</param>
  /// <param name="onExtraction">The method that notifies the caller of each element.</param>
  /// <param name="onProgress">The method that notifies the caller of the progress.</param>
  public override bool TryRun(ICollection entries, string outputFolder, ItemCallback onExtraction, ProcessCallback onProgress)
  {
    if (_stream == null)
      return false;

    _stream.Position = 0;

    TarInputStream archive = new TarInputStream(_stream);
    TarEntry entry = null;

    while((entry = archive.GetNextEntry()) != null)
    {
      string filename = entry.Name;

      if (ZenviNex.CollectionUtilities.Find(entries, new PrefixPredicate(filename)) == null)
        continue;

      if (!ExtractEntry(archive, entry, outputFolder, onExtraction, onProgress))
        return false;
    }
    return true;
  }

  protected static bool ExtractEntry(TarInputStream archive, TarEntry entry, string outputFolder, ItemCallback onExtraction, ProcessCallback onProgress)
  {
    bool abort = false;

    string filename = entry.Name;

    // Treat files with roots as if the root were stripped away
    if (Path.IsPathRooted(filename))
    {
      string pathRoot = Path.GetPathRoot(filename);
      if (pathRoot != null)
        pathRoot = filename.Substring(pathRoot.Length);
      filename = Path.Combine(Path.GetDirectoryName(pathRoot), Path.GetFileName(filename));
    }

    if (filename.Length > 0)
    {
      // Create a path for the current file in the archive being extracted
      string absoluteDestFilepath = Path.Combine(outputFolder, filename.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
      if (!IsInsideDirectory(absoluteDestFilepath, outputFolder))
        return true;
      
      if (entry.IsDirectory)
      {
        // Entry found in the archive entry is a directory
        bool retrieveElement = true;
        if (onExtraction != null)
        {
          FileEventArgs c = new FileEventArgs(absoluteDestFilepath, true);
          onExtraction(c);
          retrieveElement = c.ShouldContinue();
          abort           = c.Cancel;
        }

        if (retrieveElement)
        {
          ExtractionProgress c = new ExtractionProgress(absoluteDestFilepath, true);
          if (onProgress != null)
          {
            onProgress(c);
            retrieveElement = c.ShouldContinue();
            abort           = c.Cancel;
          }
          try
          {
            // Create a new directory;
            try
            {
              c.SetCancelled(true);

              if (!Directory.Exists(absoluteDestFilepath))
                Directory.CreateDirectory(absoluteDestFilepath);

              DateTime lastWriteTime = Directory.GetLastWriteTime(absoluteDestFilepath);

              if (lastWriteTime != entry.ModTime)
                FileUtilities.TrySetLastWriteTime(absoluteDestFilepath, entry.ModTime);

              c.SetFinished(true);
            }
            catch (Exception exception)
            {
              c.SetError(exception);
            }
          }
          finally
          {
            if (onProgress != null)
            {
              onProgress(c);
              retrieveElement = c.ShouldContinue();
              abort           = c.Cancel;
            }
          }
        }
      }
      else
      {
        bool retrieveElement = true;
        if (onExtraction != null)
        {
          FileEventArgs c = new FileEventArgs(absoluteDestFilepath);
          onExtraction(c);
          retrieveElement = c.ShouldContinue();
          abort           = c.Cancel;
        }

        if (retrieveElement)
        {
          ExtractionProgress c = new ExtractionProgress(absoluteDestFilepath);
          if (onProgress != null)
          {
            onProgress(c);
            retrieveElement = c.ShouldContinue();
            abort           = c.Cancel;
          }
          try
          {
            // Create a new file
            try
            {
              c.SetCancelled(true);

              // 1) Check the directory where the file will be created
              string directory = Path.GetDirectoryName(Path.GetFullPath(absoluteDestFilepath));

              // 2) Check if directory exists. if not, then create the directory
              if (directory != null && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

              // 3) Delete the existing file
              FileUtilities.DeleteFileIfExists(absoluteDestFilepath);

              // 4) Output to an open file stream
              using (FileStream outputStream = File.Create(absoluteDestFilepath))
              {
                // Copies the content of an archive entry to the stream
                archive.CopyEntryContents(outputStream);
              }

              if (retrieveElement)
              {
                File.SetLastWriteTime(absoluteDestFilepath, entry.ModTime);
                c.SetBytesDone(new FileInfo(absoluteDestFilepath).Length);
              }
              else
                FileUtilities.DeleteFileIfExists(absoluteDestFilepath);

              c.SetFinished(true);
            }
            catch (Exception exception)
            {
              c.SetError(exception);
            }
          }
          finally
          {
            if (onProgress != null)
            {
              onProgress(c);
              retrieveElement = c.ShouldContinue();
              abort           = c.Cancel;
            }
          }
        }
      }

      if (abort)
        return false;
    }
    return true;
  }

  /// <summary>Gets a list of all the children of the path specified in argument.</summary>
  ///
  /// <param name="fileName">The path of the parent element.</param>
  /// <param name="filters">The patterns the file names must match.</param>
  ///
  /// <returns>A list of all the children of the path specified in argument, directories first.</returns>
  public override ICollection Search(string fileName, string[] filters)
  {
    if (_fileEntries == null)
      return null;

    string entryName;
    string partialName;

    ArrayList  entries = new ArrayList();
    IDictionary unique = new SortedList();

    IEnumerator enumerator = _fileEntries.GetEnumerator();
    while (enumerator.MoveNext())
    {
      EntryInfo fileEntry = (EntryInfo)enumerator.Current;

      entryName = fileEntry.Name;
      partialName = ArchiveBase.GetRelativePath(fileName, entryName);

      if (partialName == null || partialName.Length <= 0)
        continue;
      
      int index = partialName.IndexOf('/');
      if (index < 0)
      {
        if (FileUtilities.ContainsPatternMatch(partialName, filters))
          entries.Add(fileEntry);
      }
      else
      {
        string comparedName = fileName + partialName.Substring(0, index + 1);

        if (comparedName.Length == entryName.Length && fileEntry.IsDirectory)
          unique[entryName] = fileEntry;
        else if (!unique.Contains(comparedName))
          unique[comparedName] = new EntryInfo(comparedName, true);
      }
    }

    entries.Sort();

    ArrayList sortedElements = new ArrayList(unique.Values);
    sortedElements.AddRange(entries);

    return sortedElements;
  }

  private static EntryInfo ExternFileSystemEntry(TarEntry element)
  {
    EntryInfo fileEntry = new EntryInfo(element.Name);
    
    fileEntry.IsDirectory = element.IsDirectory;
    fileEntry.Size        = element.Size;
    fileEntry.ModTime     = element.ModTime;

    fileEntry.TypeFlag = element.TarHeader.TypeFlag;
    fileEntry.Mode = element.TarHeader.Mode;
    fileEntry.GroupName = element.GroupName;
    fileEntry.UserName = element.UserName;

    return fileEntry;
  }

  private sealed class EntryInfo : System.IComparable
  {
    public readonly string Name;        // filename
    public bool            IsDirectory;

    public object          ModTime;

    public byte            TypeFlag;
    
    public int             Mode;
    public string          GroupName;
    public string          UserName;

    public long            Size = -1;

    public EntryInfo(string name)
    {
      Name = name;
    }

    public EntryInfo(string name, bool directory)
    {
      Name = name;
      IsDirectory = directory;
    }

    public override string ToString()
    {
      return Name;
    }

    public override int GetHashCode()
    {
      return Name.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      
      return string.Equals(Name, obj.ToString());
    }

    public int CompareTo(object obj)
    {
      if (obj == null)
        return 1;

      return string.Compare(Name, obj.ToString());
    }
  }
}
