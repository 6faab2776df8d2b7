/*
 * Orders two objects as dates. Null sorts before any non-null value. Strings are parsed with the
 * optional format provider, and an empty string counts as the earliest date. Other values go
 * through Convert.ToDateTime.
 */
using System;
using System.Collections;
using System.Resources;


internal sealed class DateTimeComparer : IComparer
{

    private readonly IFormatProvider provider;
	
    public DateTimeComparer()
	{
	}

    public DateTimeComparer(IFormatProvider provider)
	{
		this.provider = provider;
	}

    public static DateTimeComparer Default = new DateTimeComparer();

    public int Compare(object x, object y)
    {

        // Reference equality short-circuits, so two nulls or the same object compare equal without
        // any conversion.
        if (x == y)
        {

            return 0;

        }
        else if (x == null)
        {
            return -1;
        }
        else if (y == null)
        {
			return 1;
		}
		
		DateTime vx = ToDateTime(x,provider);
		DateTime vy = ToDateTime(y,provider);
		
		return DateTime.Compare(vx,vy);
    }

    static DateTime ToDateTime(object x,IFormatProvider frmt)
	{
		string s = x as string;
		
		if (s == null)
		{
			return Convert.ToDateTime(x,frmt);
		}
		else if (s.Length == 0)
		{
			return DateTime.MinValue;
		}
        else
            return DateTime.Parse(s, frmt);
    }

}
