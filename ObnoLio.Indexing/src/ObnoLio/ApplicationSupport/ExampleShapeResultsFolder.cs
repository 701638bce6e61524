/*
 * Serializable Folder subtype with no members beyond the base constructors; it only marks a
 * folder's kind.
 */
using System;
using System.Xml.Serialization;

namespace ObnoLio.ApplicationSupport
{
    [Serializable]
    public class ExampleShapeResultsFolder:Folder
    {
       public ExampleShapeResultsFolder(string name, Folder parent):
            base (name, parent)
        {
        }
        public ExampleShapeResultsFolder()
        {
        }
    }
}
