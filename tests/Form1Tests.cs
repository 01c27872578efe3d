/*
 * Each test drives a shown Form1 only through its buttons, answering the dialog a button opens
 * from a timer that types a path and presses the dialog's accept or cancel button. Private
 * controls and the save dialog are reached by reflection on their field names. Each test gets its
 * own form and temporary folder, and Dispose removes both.
 */
namespace OpenWord.Tests
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Drives a real Form1 as a user does: its buttons are clicked and its own dialogs answered.
	/// Sample.doc was made with LibreOffice and holds the two paragraphs below.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		private const string FirstParagraph = "First paragraph of the sample.";
		private const string SecondParagraph = "Second paragraph, the last one.";
		/// <summary>
		/// Sample.doc is read from the folder the tests run from.
		/// </summary>
		private static readonly string SampleDoc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.doc");
		private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly Form1 form = new Form1();

		public Form1Tests()
		{
			Directory.CreateDirectory(folder);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// GetField returns null for an unknown name, so a wrong name fails with a
		/// NullReferenceException.
		/// </summary>
		private T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Clicks the button, then types the path into the dialog it shows and presses Open or Save,
		/// or Cancel when accept is false.
		/// </summary>
		private void Click(string button, string path, bool accept)
		{
			// PerformClick blocks while the dialog runs, so the timer ticks inside the dialog's
			// message loop and answers it.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// Any open form other than the test's own form is taken as the dialog.
				foreach(Form dialog in Application.OpenForms)
				{
					if(dialog != form)
					{
						// Stopping first keeps a later tick from answering the dialog again.
						timer.Stop();
						dialog.ActiveControl.Text = path;
						(accept ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
						return;
					}
				}
			};
			timer.Start();
			Field<Button>(button).PerformClick();
			timer.Dispose();
		}

		private void AssertButtonsEnabled(bool enabled)
		{
			foreach(string button in new string[] { "btnToHtml", "btnToRTF", "btnToText", "btnToXml", "btnClose" })
			{
				Assert.Equal(enabled, Field<Button>(button).Enabled);
			}
		}

		/// <summary>
		/// The file is read back, so a conversion that wrote nothing fails here.
		/// </summary>
		private string Convert(string button, string name)
		{
			string path = Path.Combine(folder, name);
			Click(button, path, true);
			return File.ReadAllText(path);
		}

		[Fact]
		public void OpenShowsThePathAndEnablesTheButtonsWhileCancelLeavesBoth()
		{
			string label = Field<Label>("lblFilePath").Text;
			// A cancelled first open keeps the initial label and leaves the buttons disabled.
			Click("btnOpen", SampleDoc, false);
			Assert.Equal(label, Field<Label>("lblFilePath").Text);
			AssertButtonsEnabled(false);

			Click("btnOpen", SampleDoc, true);
			Assert.Equal(SampleDoc, Field<Label>("lblFilePath").Text);
			AssertButtonsEnabled(true);

			// Cancelling after a successful open keeps the earlier path and buttons.
			Click("btnOpen", Path.Combine(folder, "Other.doc"), false);
			Assert.Equal(SampleDoc, Field<Label>("lblFilePath").Text);
			AssertButtonsEnabled(true);
		}

		[Fact]
		public void EachConvertButtonWritesItsFormatWhileCancelWritesNothing()
		{
			Click("btnOpen", SampleDoc, true);

			string html = Convert("btnToHtml", "Sample.html");
			// The search starts at the body tag, so the paragraph must appear in the page body.
			Assert.Contains(FirstParagraph, html.Substring(html.IndexOf("<body")));
			string rtf = Convert("btnToRTF", "Sample.rtf");
			Assert.StartsWith(@"{\rtf", rtf);
			Assert.Contains(FirstParagraph, rtf);
			// Each paragraph ends with a single newline.
			Assert.Equal(FirstParagraph + "\n" + SecondParagraph + "\n", Convert("btnToText", "Sample.txt"));
			string xml = Convert("btnToXml", "Sample.xml");
			Assert.Contains("<w:wordDocument", xml);
			Assert.Contains(FirstParagraph, xml);

			Click("btnToHtml", Path.Combine(folder, "Cancelled.html"), false);
			// Only the four converted files exist, so the cancelled save wrote nothing.
			Assert.Equal(4, Directory.GetFiles(folder).Length);
			Assert.False(File.Exists(Field<SaveFileDialog>("saveDoc").FileName));
		}

		[Fact]
		public void CloseDisablesTheButtons()
		{
			Click("btnOpen", SampleDoc, true);
			Field<Button>("btnClose").PerformClick();
			AssertButtonsEnabled(false);
		}
	}
}
