/*
 * Collects ObnoLioError records, each a source name and message, in memory and writes the whole
 * log object to a file in SOAP format when Save is called.
 */
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

namespace ObnoLio.ApplicationSupport
{
	[System.Serializable]
	public class ObnoLioError
	{
		public string SourceName;
		public string Message;
	}

	[System.Serializable]
	public class ObnoLioErrorLog
	{
		private  string errorLogSavePath_;
		private  ArrayList errorLog = new ArrayList();

		public ObnoLioErrorLog()
		{
			
		}

		public void Add(ObnoLioError error)
		{
			// Null entries are dropped, so the saved list holds only real records.
			if (error != null)
				errorLog.Add(error);
		}

		public void Save(string libraryFileSavePath)
		{
			errorLogSavePath_ = libraryFileSavePath;
			try
			{
				FileStream soapFileStream = new FileStream(errorLogSavePath_,System.IO.FileMode.OpenOrCreate);
				// OpenOrCreate keeps an existing file's bytes, so truncating first stops a shorter
				// log from leaving old data at the end.
				soapFileStream.SetLength(0);
				SoapFormatter soapFormatter = new SoapFormatter();
				soapFormatter.Serialize(soapFileStream, this);
				soapFileStream.Close();
			}
			catch
			{
			}
		}
	}
}
