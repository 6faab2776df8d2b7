/*
 * Named log contract with overloads that write exceptions or text entries; the shorter overloads
 * omit the description or name, and the integer severity.
 */
using System;

namespace ZenviNex
{
	public interface ILog
	{
		string Name
		{
			get;
		}

		void WriteException( object sender, Exception ex, string description, int severity );
		void WriteException( object sender, Exception ex, string description );
		void WriteException( object sender, Exception ex );

		void WriteEntry( object sender, string value, string name, int severity );
		void WriteEntry( object sender, string value, string name );
		void WriteEntry( object sender, string value );
	}
}
