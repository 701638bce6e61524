/*
 * Serializable Folder subtype with only pass-through constructors, used to mark a folder's kind.
 */
using System;
using System.Xml.Serialization;

namespace ObnoLio.ApplicationSupport
{
    [Serializable]
    public class TextSearchResultsFolder : Folder
    {
        public TextSearchResultsFolder(string name, Folder parent)
            : base(name, parent)
        {
        }
        public TextSearchResultsFolder()
        {
        }
    }
}
