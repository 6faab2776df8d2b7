/*
 * Contract for mapping one object input to an output object.
 */
namespace ZenviNex
{
	public interface ITransformer
	{
		object Transform( object input );
	}
}
