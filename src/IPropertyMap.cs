/*
 * Returns all properties as one dictionary, or those found under a StringPair key.
 */
using System.Collections;

internal interface IPropertyMap
{
    IDictionary GetAll();
    IDictionary GetByKey(StringPair key);
}
