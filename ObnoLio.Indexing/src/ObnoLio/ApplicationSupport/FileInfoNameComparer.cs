using System;
using System.IO;
using System.Collections;

namespace ObnoLio.ApplicationSupport
{
	public class FileInfoNameComparer: IComparer
	{
		public FileInfoNameComparer()
		{
		}
		/// <summary>
		/// Comparison function for two FileInfo objects for determining equality of file name.
		/// (case insensitive)
		/// </summary>
		public int Compare(object x, object y)
		{
			// Compares names only, without directory, ignoring case. Arguments that are not
			// FileInfo throw InvalidCastException.
			string file1 = ((FileInfo)x).Name;
			string file2 = ((FileInfo)y).Name;

			return string.Compare(file1, file2, true);
		}
	}
}
