using System;

namespace ObnoLio
{
	/// <summary>
	/// A class for returning the appropriate information
	/// with the "NumIndexedPartsChanged" event.
	/// </summary>
	public class NumIndexedPartsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Exposes the changed number of parts.
		/// </summary>
		public int numParts;

		/// <summary>
		/// The count is stored as given, and no range is checked.
		/// </summary>
		public NumIndexedPartsChangedEventArgs(int inNumParts)
		{
			numParts = inNumParts;
		}
	}
}
