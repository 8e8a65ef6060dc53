/*
 * Shows an error log in a fixed-size, non-wrapping text box and lets the user save it to a file or
 * print it. Saving goes through the owning Form1: its strProtokollDatei supplies the starting name
 * for the save dialog and receives the name the user picks. Printing copies the text box into
 * strPrintText and resets the page counters. Each PrintPage call then draws one page and cuts the
 * drawn characters off the front of strPrintText, so the print menu handler must set these fields
 * before printDoc.Print runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DaDaLi
{
	/// <summary>
	/// Summary description for Fehlerprotokoll.
	/// </summary>
	public class Fehlerprotokoll : System.Windows.Forms.Form
	{
		/// <summary>
		/// Windows line break, used to end the default print title line.
		/// </summary>
		private const string nZ = "\r\n";
  
    public System.Windows.Forms.TextBox txtProtokoll;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFehlerSpeichern;
		private System.Windows.Forms.MenuItem mnuFehlerDrucken;

    private System.Drawing.Printing.PrintDocument printDoc;
    /// <summary>
    /// First page that is actually drawn; PrintPage measures and discards the text of any earlier
    /// pages.
    /// </summary>
    int startSeite;
    /// <summary>
    /// Upper bound on pages per print job, checked together with startSeite when deciding
    /// HasMorePages.
    /// </summary>
    int anzahlSeiten;
    /// <summary>
    /// Number of the page being produced, shown in the footer and advanced once per page.
    /// </summary>
    int seitenNummer;
    /// <summary>
    /// Text still waiting to be printed; it shrinks by one page of characters per PrintPage call.
    /// </summary>
    string  strPrintText;
    /// <summary>
    /// Set only by a save in this form instance, so until then the printed header shows no file
    /// name.
    /// </summary>
    string  strDateiName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Fehlerprotokoll()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      strPrintText = "Fehlerprotokoll" + nZ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Fehlerprotokoll));
      this.txtProtokoll = new System.Windows.Forms.TextBox();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.mnuFehlerSpeichern = new System.Windows.Forms.MenuItem();
      this.mnuFehlerDrucken = new System.Windows.Forms.MenuItem();
      this.printDoc = new System.Drawing.Printing.PrintDocument();
      this.SuspendLayout();
      // 
      // txtProtokoll
      // 
      this.txtProtokoll.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtProtokoll.Multiline = true;
      this.txtProtokoll.Name = "txtProtokoll";
      this.txtProtokoll.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtProtokoll.Size = new System.Drawing.Size(704, 448);
      this.txtProtokoll.TabIndex = 0;
      this.txtProtokoll.Text = "";
      this.txtProtokoll.WordWrap = false;
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.mnuFehlerSpeichern,
                                                                              this.mnuFehlerDrucken});
      // 
      // mnuFehlerSpeichern
      // 
      this.mnuFehlerSpeichern.Index = 0;
      this.mnuFehlerSpeichern.Text = "Speichern";
      this.mnuFehlerSpeichern.Click += new System.EventHandler(this.mnuFehlerSpeichern_Click);
      // 
      // mnuFehlerDrucken
      // 
      this.mnuFehlerDrucken.Index = 1;
      this.mnuFehlerDrucken.Text = "Drucken";
      this.mnuFehlerDrucken.Click += new System.EventHandler(this.mnuFehlerDrucken_Click);
      // 
      // printDoc
      // 
      this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
      // 
      // Fehlerprotokoll
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(704, 448);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.txtProtokoll});
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Menu = this.mainMenu1;
      this.MinimizeBox = false;
      this.Name = "Fehlerprotokoll";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DaDaLi-Fehlerprotokoll";
      this.Load += new System.EventHandler(this.Fehlerprotokoll_Load);
      this.ResumeLayout(false);

    }
		#endregion

    private void Fehlerprotokoll_Load(object sender, System.EventArgs e)
    {
      // Setting both bounds to the current size keeps the user from resizing the window.
      this.MaximumSize = this.Size;
      this.MinimumSize = this.Size;
    }
    private void mnuFehlerSpeichern_Click(object sender, System.EventArgs e)
    {
      // The form must be shown with a Form1 as its Owner; with no owner, frm is null and the next
      // line throws.
      Form1 frm = (Form1)this.Owner;
      SaveFileDialog dlgSave;
      dlgSave = new SaveFileDialog();
      // Starts the dialog on the log file name last used, if there is one.
      if(frm.strProtokollDatei != null && frm.strProtokollDatei.Length > 0)
      {dlgSave.FileName = frm.strProtokollDatei;}
      if(dlgSave.ShowDialog() == DialogResult.OK)
      {
        // The name is taken once the dialog returned OK, so the printed header names the file
        // the log was just saved to.
        strDateiName = dlgSave.FileName;
        // Writes the name back to the owner so the next save starts from it.
        frm.strProtokollDatei = dlgSave.FileName;
        this.SaveToFile(frm.strProtokollDatei);
      }
    }

    private void mnuFehlerDrucken_Click(object sender, System.EventArgs e)
    {
      printDoc.DocumentName = "DaDaLi - Fehlerprotokoll";
      this.strPrintText = this.txtProtokoll.Text;
      this.startSeite = 1;
      this.seitenNummer = 1;
      // Together with startSeite 1, this lets PrintPage produce at most 999 pages.
      this.anzahlSeiten = 999;
      // Print raises PrintPage once per page until a handler clears HasMorePages or sets Cancel.
      printDoc.Print();
    }
    private void SaveToFile(string strFile)
    {
      try
      {
        // Passing false overwrites an existing file instead of appending to it.
        StreamWriter writer = new StreamWriter(strFile, false);
        writer.Write(this.txtProtokoll.Text);
        writer.Close();
      }
      catch(Exception ex)
      {
        // The error is shown and not rethrown, so the owner's file name is already updated even
        // when the write fails.
        MessageBox.Show(ex.Message);
      }
    }

    private void printDoc_PrintPage(object sender, 
                                    System.Drawing.Printing.PrintPageEventArgs e)
    {
      int charactersOnPage = 0;
      Int32 linesPerPage	= 0;
      Font printFont 			= new Font("Arial", 10);
      StringFormat		sf		= new StringFormat();
      RectangleF 			rc		= e.MarginBounds;
      // Inflate with a negative value shrinks the rectangle by two line heights at the top and at
      // the bottom, leaving room for the header and footer drawn in rc. For example, a margin
      // height of 900 with a 16-unit line gives 836, which is 52 whole lines, and rcX is cut to
      // 832.
      RectangleF 			rcX		= RectangleF.Inflate(rc, 					 0, -2 * printFont.GetHeight(e.Graphics));
      // Calculate the mumber of lines per page.
      linesPerPage = (int)Math.Floor(rcX.Height /
                                           printFont.GetHeight(e.Graphics));   
      // recalculate the height of the drawing area. 
      rcX.Height = linesPerPage * printFont.GetHeight(e.Graphics);   
      // Word trimming makes MeasureString report the same characters that DrawString fits into
      // rcX.
      sf.Trimming = StringTrimming.Word;

      // With startSeite 1, as set by the menu handler, this loop does not run.
      while(seitenNummer < startSeite && this.strPrintText.Length > 0)
      {
        e.Graphics.MeasureString(this.strPrintText, printFont, 
          rcX.Size, sf, out charactersOnPage, out linesPerPage);

        this.strPrintText = this.strPrintText.Substring(charactersOnPage);
        seitenNummer++;
      }
      // This branch runs for an empty log or when skipping has used up all the text: the job ends
      // with no page.
      if (this.strPrintText.Length == 0)
      {e.Cancel = true; printFont.Dispose(); sf.Dispose(); return;}

      e.Graphics.DrawString(this.strPrintText, printFont, 
        Brushes.Black, rcX, sf);

      // This measures in the same rectangle and format used for drawing, so the Substring below
      // removes exactly the printed characters.
      e.Graphics.MeasureString(this.strPrintText, printFont, 
        rcX.Size, sf, out charactersOnPage, out linesPerPage);
      this.strPrintText = this.strPrintText.Substring(charactersOnPage);

      sf.Dispose();
      sf = new StringFormat();                             // Text format.
      // The header is centered at the top of the full margin area, above rcX.
      sf.Alignment  = StringAlignment.Center;              // Mittig.
      e.Graphics.DrawString("DaDaLi-Fehlerprotokoll:  " + this.strDateiName, printFont, 
                            Brushes.Black, rc, sf);
      // With the same centering, Far puts the page number on the bottom line of the margin area.
      sf.LineAlignment = StringAlignment.Far;              // Von unten.
      e.Graphics.DrawString("Seite " + this.seitenNummer, printFont, 
                            Brushes.Black, rc, sf);
      printFont.Dispose();
      sf.Dispose();
      
      seitenNummer++;
      // With startSeite 1 and anzahlSeiten 999, printing stops after page 999 even if text
      // remains.
      e.HasMorePages = this.strPrintText.Length > 0 && seitenNummer < this.startSeite + anzahlSeiten;
    }
	}
}
