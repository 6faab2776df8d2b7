/*
 * Delegate signature for handlers receiving a logged exception's event arguments.
 */
namespace ZenviNex
{
	public delegate void ExceptionLoggedEventHandler( object sender, ExceptionEventArgs e );
}
