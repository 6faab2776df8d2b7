/*
 * Delegate signature for callbacks that receive a PropertyViewAttributes instance to work on.
 */
namespace ZenviNex
{
	public delegate void PropertyAttributesProvider( PropertyViewAttributes propertyAttributes );
}
