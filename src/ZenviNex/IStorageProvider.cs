/*
 * Maps sections to paths, checks whether a path exists, and opens input or output streams on it.
 */
using System.IO;

namespace ZenviNex
{
    public interface IStorageProvider
    {
        string GetPath(string section);

        bool PathExists(string path);

        Stream CreateInputStream(string path);

        Stream CreateOutputStream(string path);
    }
}
