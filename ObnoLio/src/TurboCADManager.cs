using System;
using ZENVANIX;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace ObnoLio
{
    public class TurboCADManager
    {
        #region Public Methods
        #region Static Methods

		/// <summary>
		/// Opens the drawing in TurboCAD, exports a copy to the mesh path and closes it; does
		/// nothing when no TurboCAD instance can be obtained.
		/// </summary>
		public static void SaveAsStl(string filePathTurboCAD, string filePathStl)
		{
			ZENVANIX.Application app = GetTurboCADApplication();

			if (app != null)
			{
				// We create a drawing object, with no extra params for TurboCAD
				object extra1 = new object();
				object extra2 = new object();
				// The two placeholder objects are passed by reference because the COM signature
				// requires ref arguments.
				IDrawing drawing = app.Drawings.Open(filePathTurboCAD, ref extra1, ref extra2);

				// If a stl file with the same name exists, stop TCAD from storing
				// multiple copies in a list by deleting the exported file
				if (File.Exists(filePathStl))
				{
					File.Delete(filePathStl);
				}

				// We create a read-only param for TurboCAD
				object outputType = new object();
				try
				{
					// The extension of filePathStl decides the output type; a failed export is
					// swallowed, so callers must check that the file exists.
					drawing.SaveCopyAs(filePathStl, ref outputType);
				}
				catch (Exception e)
				{
				}

				// We close the drawing with no params
				object saveChanges = false;
				// Passing false as the first argument closes the drawing without saving changes to
				// the source file.
				drawing.Close(ref saveChanges, ref extra1, ref extra2);

				// Finally, we release TurboCAD
				Marshal.ReleaseComObject(app);
			}
		}
		// Returns whether the drawing was saved or not
		public static bool SaveCurrentDrawingAs(string filePathTurboCAD)
		{
			bool saved = false;
			// get the current turbocad application
			ZENVANIX.Application app = GetTurboCADApplication();
			if (app != null)
			{
				// If there is an active drawing
				if (app.ActiveDrawing != null)
				{
					// get the active drawing and save it
					object outputType = new object();
					app.ActiveDrawing.SaveCopyAs(filePathTurboCAD, ref outputType);
					saved = true;
				}
				// Finally, we release TurboCAD
				Marshal.ReleaseComObject(app);
			}

			return saved;
		}

		/// <summary>
		/// Reuses a running TurboCAD instance when there is one, otherwise starts a hidden one;
		/// returns null if both fail.
		/// </summary>
		public static ZENVANIX.Application GetTurboCADApplication()
		{
			ZENVANIX.Application app = null;
			
			// Attempt to access a PREVIOUSLY RUNNING TurboCAD application
			try
			{
				app = (ZENVANIX.Application)Marshal.GetActiveObject("TurboCAD.Application");
			}
			catch (COMException)
			{
				// failed to acquire TurboCAD application, so create one instead
				try
				{
					// Start TurboCAD application (without window)
					Type otype = Type.GetTypeFromProgID("TurboCAD.Application");
					app = (ZENVANIX.Application)Activator.CreateInstance(otype);
					app.Visible = false;
				}
				catch
				{
				}
			}
			return app;
		}

		#endregion Static Methods
	
		#endregion Public Methods
    }
}
