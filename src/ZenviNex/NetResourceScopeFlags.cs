/*
 * Int enumeration of scope codes from one to five; zero has no name.
 */
namespace ZenviNex;

internal enum NetResourceScopeFlags
{
  RESOURCE_CONNECTED = 1,
  RESOURCE_GLOBALNET = 2,
  RESOURCE_REMEMBERED = 3,
  RESOURCE_RECENT = 4,
  RESOURCE_CONTEXT = 5,
}
