/*
 * Presents an enum's standard values in ascending numeric order, building the sorted collection on
 * the first request and reusing it afterwards.
 */
using System;
using System.Collections;
using System.ComponentModel;

internal sealed class SortedStandardValuesConverter : ResourceEnumConverter
{
    private StandardValuesCollection sortedValues;

    public SortedStandardValuesConverter(Type type) : base(type)
    {
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        if (sortedValues == null)
        {
            var values = base.GetStandardValues(context);
            IDictionary sorted = new SortedList(values.Count);
            foreach (var value in values)
            {
                // Keyed by integer value, so values sharing one number keep only the last one
                // seen.
                sorted[Convert.ToInt32(value)] = value;
            }

            sortedValues = new StandardValuesCollection(sorted.Values);
        }

        return sortedValues;
    }
}
