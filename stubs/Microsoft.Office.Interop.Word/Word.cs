// A stand-in for Microsoft Word's interop assembly, which these machines lack. It holds only what
// OpenWord's Form1 calls, and hands the conversions of SaveAs to LibreOffice (soffice --headless).
namespace Microsoft.Office.Interop.Word
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;

	public enum WdSaveFormat
	{
		wdFormatHTML,
		wdFormatRTF,
		wdFormatText,
		wdFormatXML
	}

	public class ApplicationClass
	{
		private Documents documents = new Documents();

		/// <summary>
		/// The stand-in has no window to show or hide.
		/// </summary>
		public bool Visible
		{
			set { }
		}

		public Documents Documents
		{
			get { return documents; }
		}
	}

	public class Documents
	{
		/// <summary>
		/// Only the file name is used: the stand-in never writes the opened file and has no window,
		/// so ReadOnly and Visible change nothing.
		/// </summary>
		public Document Open(ref object FileName, ref object Unused2, ref object ReadOnly,
			ref object Unused4, ref object Unused5, ref object Unused6, ref object Unused7,
			ref object Unused8, ref object Unused9, ref object Unused10, ref object Visible,
			ref object Unused12, ref object Unused13, ref object Unused14, ref object Unused15, ref object Unused16)
		{
			string path = Path.GetFullPath((string)FileName);

			if(!File.Exists(path))
			{
				throw new FileNotFoundException("The document " + path + " does not exist.", path);
			}
			return new Document(path);
		}
	}

	public class Document
	{
		// The export filter LibreOffice is given for each format.
		private static readonly Dictionary<WdSaveFormat, string> Filters = new Dictionary<WdSaveFormat, string>
		{
			{ WdSaveFormat.wdFormatHTML, "html:HTML (StarWriter)" },
			{ WdSaveFormat.wdFormatRTF, "rtf:Rich Text Format" },
			{ WdSaveFormat.wdFormatText, "txt:Text (encoded):UTF8" },
			{ WdSaveFormat.wdFormatXML, "xml:MS Word 2003 XML" }
		};

		// The opened file; null once the document is closed.
		private string fileName;

		internal Document(string fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// The stand-in has no window to bring to the front.
		/// </summary>
		public void Activate()
		{
		}

		/// <summary>
		/// Converts the opened file into a new temporary folder with soffice, then moves the one file
		/// written there to FileName, replacing a file of that name.
		/// </summary>
		public void SaveAs(ref object FileName, ref object FileFormat, ref object Unused3,
			ref object Unused4, ref object Unused5, ref object Unused6, ref object Unused7,
			ref object Unused8, ref object Unused9, ref object Unused10, ref object Unused11,
			ref object Unused12, ref object Unused13, ref object Unused14, ref object Unused15,
			ref object Unused16)
		{
			if(fileName == null)
			{
				throw new InvalidOperationException("The document is closed.");
			}

			string outDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(outDir);
			try
			{
				ProcessStartInfo start = new ProcessStartInfo("soffice", string.Format(
					"--headless --convert-to \"{0}\" --outdir \"{1}\" \"{2}\"",
					Filters[(WdSaveFormat)FileFormat], outDir, fileName));
				start.UseShellExecute = false;
				using(Process soffice = Process.Start(start))
				{
					soffice.WaitForExit();
				}

				string[] written = Directory.GetFiles(outDir);
				if(written.Length == 0)
				{
					throw new IOException("LibreOffice (soffice) wrote nothing for " + fileName + ".");
				}

				string target = Path.GetFullPath((string)FileName);
				File.Delete(target);
				File.Move(written[0], target);
			}
			finally
			{
				Directory.Delete(outDir, true);
			}
		}

		/// <summary>
		/// The stand-in never changes the document, so SaveChanges has nothing to save or drop.
		/// </summary>
		public void Close(ref object SaveChanges, ref object Unused2, ref object Unused3)
		{
			fileName = null;
		}
	}
}
