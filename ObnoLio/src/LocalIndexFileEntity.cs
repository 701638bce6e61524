/*
 * Represents a locally stored file; both construction and GetFileInfo defer unchanged to
 * IndexFileEntity.
 */
using System.IO;

using ObnoLio;

namespace ObnoLio
{
	public class LocalIndexFileEntity : IndexFileEntity
	{
		public LocalIndexFileEntity(string fileFullName) : base(fileFullName)
		{ }

		public override FileInfo GetFileInfo()
		{
			return base.GetFileInfo();
		}
	}
}
