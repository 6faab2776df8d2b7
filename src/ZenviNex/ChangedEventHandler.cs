/*
 * Delegate signature for handlers notified with context change event arguments.
 */
namespace ZenviNex
{
	public delegate void ChangedEventHandler( object sender, ContextChangedEventArgs e );
}
