using System;

namespace ObnoLio.ApplicationSupport
{
	/// <summary>
	/// RootFolder is a Folder that has a compile-time defined name and a nil parent.
	/// </summary>
	/// 
	[Serializable()]
	public class RootFolder : Folder
	{
		/// <summary>
		/// A null parent marks the top of a folder tree.
		/// </summary>
		public RootFolder(string name) : base(name, null) {}

		/// <summary>
		/// Parameterless constructor for serialization.
		/// </summary>
		public RootFolder() {}
	}
}
