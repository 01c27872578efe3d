/*
 * A Windows Forms window runs a hidden Word instance to open a .doc file and save it again as
 * HTML, RTF, plain text or XML. The open handler creates the Word application, asks the user for a
 * file and stores the opened document in a field. The four convert handlers and the close handler
 * all use that field. The convert and close buttons start disabled in the designer code, are
 * enabled once a file is chosen, and are disabled again on close. Each convert handler sets a
 * default path and filter on the shared save dialog, then calls SaveAs with its own format.
 */
namespace OpenWord
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Word = Microsoft.Office.Interop.Word;

	public class Form1 : System.Windows.Forms.Form
	{
		// word variables

		private Word.ApplicationClass WordApp;
		/// <summary>
		/// Set by btnOpen_Click and read by every convert handler and by btnClose_Click, so those
		/// handlers need a prior successful open.
		/// </summary>
		private Word.Document WordDoc;
		private System.Windows.Forms.OpenFileDialog openDoc;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnToHtml;
		private System.Windows.Forms.Button btnToRTF;
		private System.Windows.Forms.Label lblFilePath;
		private System.Windows.Forms.SaveFileDialog saveDoc;
		/// <summary>
		/// Type.Missing is passed by ref for every optional COM argument so that Word uses its own
		/// default. The one boxed object is reused across all calls.
		/// </summary>
		private object DocNoParam = System.Type.Missing;
		private System.Windows.Forms.Button btnToText;
		private System.Windows.Forms.Button btnToXml;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The Word application is created before the file dialog is shown, so it exists even when
		/// the user cancels.
		/// </summary>
		private void btnOpen_Click(System.Object sender, System.EventArgs e)
		{
			// Create an instance of MS Word

			WordApp = new Word.ApplicationClass();

			// Set it to be invisible

			WordApp.Visible = false;

			// Use the open file dialog and get the path of the file the user wants to open

			if(openDoc.ShowDialog() == DialogResult.OK)
			{
				lblFilePath.Text = openDoc.FileName;
			}
			else
			{
				// On cancel the label, the buttons and WordDoc keep their earlier values.
				return;
			}

			// Enable the conversion and close buttons
			
			btnToHtml.Enabled = btnToRTF.Enabled = btnToText.Enabled = btnToXml.Enabled = btnClose.Enabled = true;

			// Using the open file dialog, get the full path of the document the user wants

			object filename = openDoc.FileName;
			// The interop Open method takes every argument by ref, so even constants must be held
			// in object variables first.
			object readOnly = false;
			object isVisible = true;

			// Try opening the document

			WordDoc = WordApp.Documents.Open(ref filename, ref DocNoParam, ref readOnly,
				ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
				ref DocNoParam, ref DocNoParam, ref DocNoParam, ref isVisible,
				ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam);

			// Activate the opened document

			WordDoc.Activate();
		}

		private void btnToHtml_Click(System.Object sender, System.EventArgs e)
		{
			// Save the document in another folder in the specified file format (html)

			saveDoc.FileName = @"C:\Test Document.html";
			// The filter limits the dialog to a single extension, and the preset name gives the
			// user a default path to accept or change.
			saveDoc.Filter = "HTML Files|*.html";

			if(saveDoc.ShowDialog() == DialogResult.OK)
			{
				object filename = saveDoc.FileName;
				// The format enum is boxed into an object because SaveAs takes it by ref. Only the
				// file name and format are set; every other argument stays at Word's default.
				object fileFormat = Word.WdSaveFormat.wdFormatHTML;

				// Save the document

				WordDoc.SaveAs(ref filename, ref fileFormat, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam);
			}
		}

		private void btnToRTF_Click(object sender, EventArgs e)
		{
			// Save the document in another folder in the specified file format (rtf)

			saveDoc.FileName = @"C:\Test Document.rtf";
			saveDoc.Filter = "RTF Files|*.rtf";

			if(saveDoc.ShowDialog() == DialogResult.OK)
			{
				object filename = saveDoc.FileName;
				// The same pattern as the HTML handler, with the RTF format value.
				object fileFormat = Word.WdSaveFormat.wdFormatRTF;

				// Save the document

				WordDoc.SaveAs(ref filename, ref fileFormat, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// false tells Word to close the document without saving changes to it. The Word
			// application itself is not quit here.
			object saveFile = false;

			WordDoc.Close(ref saveFile, ref DocNoParam, ref DocNoParam);

			// The document is gone, so its buttons can no longer be used

			btnToHtml.Enabled = btnToRTF.Enabled = btnToText.Enabled = btnToXml.Enabled = btnClose.Enabled = false;
		}

		private void btnToText_Click(object sender, EventArgs e)
		{
			// Save the document in another folder in the specified file format (txt)

			saveDoc.FileName = @"C:\Test Document.txt";
			saveDoc.Filter = "Text Files|*.txt";

			if(saveDoc.ShowDialog() == DialogResult.OK)
			{
				object filename = saveDoc.FileName;
				// The same pattern as the HTML handler, with the plain-text format value.
				object fileFormat = Word.WdSaveFormat.wdFormatText;

				// Save the document

				WordDoc.SaveAs(ref filename, ref fileFormat, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam);
			}
		}

		private void btnToXml_Click(object sender, System.EventArgs e)
		{
			// Save the document in another folder in the specified file format (xml)

			saveDoc.FileName = @"C:\Test Document.xml";
			saveDoc.Filter = "XML Files|*.xml";

			if(saveDoc.ShowDialog() == DialogResult.OK)
			{
				object filename = saveDoc.FileName;
				// The same pattern as the HTML handler, with the XML format value.
				object fileFormat = Word.WdSaveFormat.wdFormatXML;

				// Save the document

				WordDoc.SaveAs(ref filename, ref fileFormat, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam, ref DocNoParam, ref DocNoParam, ref DocNoParam,
					ref DocNoParam);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here; WordApp and WordDoc are
			// not touched by this method.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openDoc = new System.Windows.Forms.OpenFileDialog();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnToHtml = new System.Windows.Forms.Button();
			this.btnToRTF = new System.Windows.Forms.Button();
			this.lblFilePath = new System.Windows.Forms.Label();
			this.saveDoc = new System.Windows.Forms.SaveFileDialog();
			this.btnToText = new System.Windows.Forms.Button();
			this.btnToXml = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// openDoc
			// 
			this.openDoc.Filter = "Word Document|*.doc";
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(12, 12);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(126, 23);
			this.btnOpen.TabIndex = 0;
			this.btnOpen.Text = "Open Word Document";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnToHtml
			// 
			this.btnToHtml.Enabled = false;
			this.btnToHtml.Location = new System.Drawing.Point(12, 74);
			this.btnToHtml.Name = "btnToHtml";
			this.btnToHtml.Size = new System.Drawing.Size(102, 23);
			this.btnToHtml.TabIndex = 1;
			this.btnToHtml.Text = "Convert To HTML";
			this.btnToHtml.UseVisualStyleBackColor = true;
			this.btnToHtml.Click += new System.EventHandler(this.btnToHtml_Click);
			// 
			// btnToRTF
			// 
			this.btnToRTF.Enabled = false;
			this.btnToRTF.Location = new System.Drawing.Point(120, 74);
			this.btnToRTF.Name = "btnToRTF";
			this.btnToRTF.Size = new System.Drawing.Size(98, 23);
			this.btnToRTF.TabIndex = 2;
			this.btnToRTF.Text = "Convert To RTF";
			this.btnToRTF.UseVisualStyleBackColor = true;
			this.btnToRTF.Click += new System.EventHandler(this.btnToRTF_Click);
			// 
			// lblFilePath
			// 
			this.lblFilePath.AutoSize = true;
			this.lblFilePath.Location = new System.Drawing.Point(12, 48);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(163, 13);
			this.lblFilePath.TabIndex = 3;
			this.lblFilePath.Text = "File Path: (Browse for the file first)";
			// 
			// btnToText
			// 
			this.btnToText.Enabled = false;
			this.btnToText.Location = new System.Drawing.Point(224, 74);
			this.btnToText.Name = "btnToText";
			this.btnToText.Size = new System.Drawing.Size(96, 23);
			this.btnToText.TabIndex = 4;
			this.btnToText.Text = "Convert To Text";
			this.btnToText.UseVisualStyleBackColor = true;
			this.btnToText.Click += new System.EventHandler(this.btnToText_Click);
			// 
			// btnToXml
			// 
			this.btnToXml.Enabled = false;
			this.btnToXml.Location = new System.Drawing.Point(329, 74);
			this.btnToXml.Name = "btnToXml";
			this.btnToXml.Size = new System.Drawing.Size(95, 23);
			this.btnToXml.TabIndex = 5;
			this.btnToXml.Text = "Convert To XML";
			this.btnToXml.UseVisualStyleBackColor = true;
			this.btnToXml.Click += new System.EventHandler(this.btnToXml_Click);
			// 
			// btnClose
			// 
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(144, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(126, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close Word Document";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(436, 112);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnToXml);
			this.Controls.Add(this.btnToText);
			this.Controls.Add(this.lblFilePath);
			this.Controls.Add(this.btnToRTF);
			this.Controls.Add(this.btnToHtml);
			this.Controls.Add(this.btnOpen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "Open Word";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
