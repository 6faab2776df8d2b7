using System;

namespace ZenviNex
{
	/// <summary>
	/// Encapsulates a source object together with its associated data.
	/// </summary>
	internal sealed class SourceEventArgs<g> : EventArgs
	{
		#region Fields

		private readonly Object dSource;

		/// <summary>
		/// Holds the data supplied at construction; it is returned unchanged by GetData.
		/// </summary>
		private readonly g dData;

		#endregion

		#region Constructors

		/// <summary>
		/// Both values are stored as given, and null is not rejected.
		/// </summary>
		public SourceEventArgs( Object source, g data )
		{
			dSource = source;
			dData = data;
		}

		#endregion

		#region Methods Public

		public Object GetSource()
		{
			return dSource;
		}

		public g GetData()
		{
			return dData;
		}

		#endregion
	}
}
