using System;
//node describes the top node of the tree it contains the list of all folders
using System.IO;
//this nodes doesn't exist in the configuration file and is irremovable so I call it outside
//the tree of nodes a "phantom" node it is used for the whole library
using System.Collections;
namespace ObnoLio.ApplicationSupport {
	/// <summary>
	/// Root node of the shell-style tree.
	/// </summary>
	public class Desktop {
		MyComputer myComputer;
		MyDocuments myDocuments;	
		MyNetworkPlaces myNetworkPlaces;
		ArrayList children = new ArrayList();
		
		//constructor of the desktop node ("phantom" node)
		public Desktop() {
			myComputer = new MyComputer(this);
			myDocuments = new MyDocuments(this);
			myNetworkPlaces = new MyNetworkPlaces(this);		
		}

		/// <summary>
		/// Roots accumulate; adding the same folder twice lists it twice.
		/// </summary>
		public void AddFolderRoot(Folder folderRoot) {
			children.Add(folderRoot);
		}

		//implements the necessary interface for fake node
		public ArrayList Children {
			// Built fresh on each call in a fixed order: the three special nodes, the desktop
			// subfolders, then the added roots. Items are of mixed types, so consumers must check
			// each one.
			get {
				ArrayList res = new ArrayList();
				res.Add(myComputer);
				res.Add(myDocuments);	
				res.Add(myNetworkPlaces);	
				res.AddRange(this.DirInfo.GetDirectories() );
				res.AddRange(children);
				return res;
			}
		}
		
		public DirectoryInfo DirInfo {
			get {	
				string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				DirectoryInfo desktopDir = new DirectoryInfo(desktopPath);	
				return desktopDir;
			}
		}

		public override String ToString() {
			return "Desktop";
		}

		public MyComputer Computer {
			get {
				return myComputer;
			}
		}
		public MyDocuments Documents {
			get {
				return myDocuments;
			}
		}
		public MyNetworkPlaces NetworkPlaces
		{
			get {
				return myNetworkPlaces;
			}
		}
		
		public static string Path {
			get {
				return "Desktop";
			}
		}
	}
}
