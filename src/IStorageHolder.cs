/*
 * Exposes an OLE structured storage object through GetStorage.
 */
using ZenviNex;

internal interface IStorageHolder
{
    OleHelper.IStorage GetStorage();
}
