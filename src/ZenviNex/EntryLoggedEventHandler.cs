/*
 * Delegate signature for handlers receiving a logged entry's event arguments.
 */
namespace ZenviNex
{
	public delegate void EntryLoggedEventHandler( object sender, EntryEventArgs e );
}
