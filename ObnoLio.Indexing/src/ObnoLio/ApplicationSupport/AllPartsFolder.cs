/*
 * Serializable folder type that adds nothing to Folder beyond its two constructors.
 */
using System;
using System.Xml.Serialization;

namespace ObnoLio.ApplicationSupport
{
	[Serializable]
	public class AllPartsFolder:Folder
    {
        public AllPartsFolder(string name, Folder parent) :
            base(name, parent)
        {
        }
        public AllPartsFolder()
        {
        }
    }
 }
