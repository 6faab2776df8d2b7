/*
 * Flags enumeration whose members each set one bit, so they combine by OR; bits 128 through 8192
 * have no name.
 */
using System;

namespace ZenviNex;

[Flags]
internal enum FileDescriptorFlags
{
  fdClsid = 1,
  fdSizePoint = 2,
  fdAttributes = 4,
  fdCreateTime = 8,
  fdAccessTime = 16, // 0x00000010
  fdWriteSTime = 32, // 0x00000020
  fdFileSize = 64, // 0x00000040
  fdProgressUI = 16384, // 0x00004000
  fdLinkUI = 32768, // 0x00008000
}
