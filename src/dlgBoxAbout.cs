using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Runtime.Remoting; 
using System.Runtime.Remoting.Lifetime;


namespace DaDaLi
{
	/// <summary>
	/// Summary description for dlgBoxAbout.
	/// </summary>
	public class dlgBoxAbout : System.Windows.Forms.Form
	{
    /// <summary>
    /// License agreement shown in txtHinweis. Paragraphs are separated by \r\n because a multiline
    /// TextBox breaks lines on that pair.
    /// </summary>
    private const string LizenzText = 
    "DaDaLi - FREEWARE-Lizenzvereinbarung" +
    "\r\n" +
    "\r\n" +
    "Verwenden oder installieren Sie diese Software DaDaLi und alle dazugehörigen Elemente " +
    "(nachfolgend als \"SOFTWARE\" bezeichnet) erst, wenn sie die folgenden Bestimmungen " +
    "und Bedingungen gelesen haben. Durch das Installieren und Verwenden der SOFTWARE " +
    "erklären Sie sich mit dem Inhalt dieser Vereinbarung einverstanden. Wenn Sie mit den " +
    "Bestimmungen und Bedingungen nicht einverstanden sind, dürfen Sie die SOFTWARE nicht installieren oder " +
    "verwenden." + 
    "\r\n" +
    "\r\n" +
    "Diese SOFTWARE wird vom Autor Max Beispiel zum privaten, d.h nichtkommerziellen Gebrauch \"so, wie sie ist\" ohne jegliche Gewähr " +
    "kostenlos zur Verfügung gestellt." +
    "\r\n" +
    "\r\n" +
    "LIZENZ" +
    "\r\n" +
    "\r\n" +
    "Sie dürfen diese SOFTWARE auf Computersystemen verwenden, so viele Kopien dieser " +
    "SOFTWARE und der enthaltenen Dokumentation erstellen wie Sie möchten, exakte " +
    "Kopien dieser SOFTWARE an andere Personen geben und die SOFTWARE und Dokumentation in unmodifizierter Form auf elektronischen Wege verbreiten. Für die " +
    "obigen Rechte werden keine Gebühren erhoben." +
    "\r\n" +
    "\r\n" +
    "Ihnen ist nicht erlaubt, für Kopien dieser SOFTWARE eine Gebühr zu erheben, diese " +
    "SOFTWARE und/oder Dokumentation zusammen mit anderen Produkten (kommerzielle oder andere) ohne vorherige schriftliche Erlaubnis zu verbreiten oder Gebühren für die " +
    "Ermöglichung der Benutzung dieser SOFTWARE zu erheben." +
    "\r\n" +
    "\r\n" +
    "COPYRIGHT." +
    "\r\n" +
    "\r\n" +
    "Diese SOFTWARE unterliegt dem Copyright des Autors Max Beispiel. Alle damit verbundenen Rechte sind dem Autor Max Beispiel vorbehalten. Die Installation " +
    "oder Benutzung dieser SOFTWARE überträgt keinerlei Rechte oder Ansprüche an den Benutzer, außer denen in dieser Vereinbarung festgehaltenen." +
    "\r\n" +
    "\r\n" +
    "UNAUTHORISIERTE NUTZUNG." +
    "\r\n" +
    "\r\n" +
    "Sie dürfen diese SOFTWARE nicht verändern, dekompilieren, disassemblieren oder auf andere " +
    "Art zurückentwickeln. Jede unautorisierte Nutzung resultiert in einer sofortigen und " +
    "automatischen Beendigung dieser Lizenz." +
    "\r\n" +
    "\r\n" +
    "GARANTIEAUSSCHLUSS." +
    "\r\n" +
    "\r\n" +
    "Max Beispiel gibt keine Garantien irgendeiner Art, weder ausdrücklich noch implizit, " +
    "einschliesslich unbegrenzt aller Garantien der Verwendbarkeit und/oder Nichtverwendbarkeit für " +
    "irgendeinen Zweck. Unter keinen Umständen ist Max Beispiel haftbar für jedwede " +
    "Folgeschäden, einschliesslich aller entgangenen Gewinne und jedweder Vermögensverluste " +
    "oder anderer mittelbarer und unmittelbarer Schäden, die durch den Gebrauch oder die " +
    "Nichtverwendbarkeit der SOFTWARE und ihrer begleitenden Dokumentation entstehen. " +
    "Dies gilt auch dann, wenn Max Beispiel über die Möglichkeit solcher Schäden unterrichtet " +
    "war oder ist oder hätte sein können. " + "\r\n";

		private System.Windows.Forms.Button btnSchliessen;
		private System.Windows.Forms.PictureBox picBDaDaLi;
		private System.Windows.Forms.Label lblProgrammname;
		private System.Windows.Forms.Label lblStrich;
    /// <summary>
    /// Public, so the holder can replace the version text set by the designer.
    /// </summary>
    public System.Windows.Forms.Label lblVersion;
    public System.Windows.Forms.Label lblCopyright;
    /// <summary>
    /// Read-only with only a vertical scroll bar, so the long license lines wrap to the box width.
    /// </summary>
    private System.Windows.Forms.TextBox txtHinweis;
    /// <summary>
    /// Starts unchecked; this class never reads it, so only code outside acts on its state.
    /// </summary>
    public System.Windows.Forms.CheckBox chkPrgStart;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// It shares groupBox1 with rbtnNichtEinverstanden, so only one of them can be checked. The
    /// other one starts checked, so this one reads false unless the user picked it.
    /// </summary>
    public System.Windows.Forms.RadioButton rbtnEinverstanden;
    private System.Windows.Forms.RadioButton rbtnNichtEinverstanden;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgBoxAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This runs after InitializeComponent, which leaves the box empty.
			txtHinweis.Text = LizenzText;
      // Size already includes the border around the 496 by 600 client area; equal bounds keep the
      // dialog from being resized.
      this.MaximumSize = this.Size;
      this.MinimumSize = this.Size;

			//Schliesse-Button und Buttontaste aktivieren
			btnSchliessen.DialogResult = DialogResult.OK;
			// Being both Cancel and Accept button, it closes the dialog with OK on Esc, Enter or a
			// click. The radio choice therefore never shows in DialogResult.
			CancelButton = btnSchliessen;
			AcceptButton = btnSchliessen;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose, not when called from
			// a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form always releases its own window and controls, whatever the flag.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dlgBoxAbout));
      this.btnSchliessen = new System.Windows.Forms.Button();
      this.picBDaDaLi = new System.Windows.Forms.PictureBox();
      this.lblProgrammname = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.lblStrich = new System.Windows.Forms.Label();
      this.txtHinweis = new System.Windows.Forms.TextBox();
      this.chkPrgStart = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.rbtnNichtEinverstanden = new System.Windows.Forms.RadioButton();
      this.rbtnEinverstanden = new System.Windows.Forms.RadioButton();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSchliessen
      // 
      this.btnSchliessen.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.btnSchliessen.Location = new System.Drawing.Point(172, 528);
      this.btnSchliessen.Name = "btnSchliessen";
      this.btnSchliessen.Size = new System.Drawing.Size(152, 32);
      this.btnSchliessen.TabIndex = 0;
      this.btnSchliessen.Text = "Schliessen";
      // 
      // picBDaDaLi
      // 
      this.picBDaDaLi.Location = new System.Drawing.Point(64, 32);
      this.picBDaDaLi.Name = "picBDaDaLi";
      this.picBDaDaLi.Size = new System.Drawing.Size(32, 32);
      this.picBDaDaLi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.picBDaDaLi.TabIndex = 1;
      this.picBDaDaLi.TabStop = false;
      // 
      // lblProgrammname
      // 
      this.lblProgrammname.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblProgrammname.Location = new System.Drawing.Point(136, 32);
      this.lblProgrammname.Name = "lblProgrammname";
      this.lblProgrammname.Size = new System.Drawing.Size(176, 40);
      this.lblProgrammname.TabIndex = 2;
      this.lblProgrammname.Text = "DaDaLi";
      this.lblProgrammname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVersion
      // 
      this.lblVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblVersion.Location = new System.Drawing.Point(320, 40);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(120, 32);
      this.lblVersion.TabIndex = 3;
      this.lblVersion.Text = "Version 1.0";
      // 
      // lblCopyright
      // 
      this.lblCopyright.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblCopyright.Location = new System.Drawing.Point(32, 104);
      this.lblCopyright.Name = "lblCopyright";
      this.lblCopyright.Size = new System.Drawing.Size(432, 24);
      this.lblCopyright.TabIndex = 4;
      this.lblCopyright.Text = "Copyright © 2003 - 2004 by Max Beispiel";
      this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblStrich
      // 
      this.lblStrich.BackColor = System.Drawing.SystemColors.WindowText;
      this.lblStrich.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblStrich.Location = new System.Drawing.Point(48, 72);
      this.lblStrich.Name = "lblStrich";
      this.lblStrich.Size = new System.Drawing.Size(392, 8);
      this.lblStrich.TabIndex = 5;
      // 
      // txtHinweis
      // 
      this.txtHinweis.AutoSize = false;
      this.txtHinweis.BackColor = System.Drawing.Color.LightGreen;
      this.txtHinweis.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.txtHinweis.Location = new System.Drawing.Point(24, 144);
      this.txtHinweis.Multiline = true;
      this.txtHinweis.Name = "txtHinweis";
      this.txtHinweis.ReadOnly = true;
      this.txtHinweis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtHinweis.Size = new System.Drawing.Size(448, 320);
      this.txtHinweis.TabIndex = 46;
      this.txtHinweis.Text = "";
      // 
      // chkPrgStart
      // 
      this.chkPrgStart.Location = new System.Drawing.Point(128, 568);
      this.chkPrgStart.Name = "chkPrgStart";
      this.chkPrgStart.Size = new System.Drawing.Size(240, 24);
      this.chkPrgStart.TabIndex = 47;
      this.chkPrgStart.Text = "Beim Programmstart unterdrücken";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.rbtnNichtEinverstanden,
                                                                            this.rbtnEinverstanden});
      this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.groupBox1.Location = new System.Drawing.Point(24, 472);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(432, 48);
      this.groupBox1.TabIndex = 48;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Mit Lizenz";
      // 
      // rbtnNichtEinverstanden
      // 
      this.rbtnNichtEinverstanden.Appearance = System.Windows.Forms.Appearance.Button;
      this.rbtnNichtEinverstanden.Checked = true;
      this.rbtnNichtEinverstanden.Location = new System.Drawing.Point(240, 16);
      this.rbtnNichtEinverstanden.Name = "rbtnNichtEinverstanden";
      this.rbtnNichtEinverstanden.Size = new System.Drawing.Size(144, 24);
      this.rbtnNichtEinverstanden.TabIndex = 1;
      this.rbtnNichtEinverstanden.TabStop = true;
      this.rbtnNichtEinverstanden.Text = "nicht einverstanden";
      this.rbtnNichtEinverstanden.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // rbtnEinverstanden
      // 
      this.rbtnEinverstanden.Appearance = System.Windows.Forms.Appearance.Button;
      this.rbtnEinverstanden.Location = new System.Drawing.Point(48, 16);
      this.rbtnEinverstanden.Name = "rbtnEinverstanden";
      this.rbtnEinverstanden.Size = new System.Drawing.Size(144, 24);
      this.rbtnEinverstanden.TabIndex = 0;
      this.rbtnEinverstanden.Text = "einverstanden";
      this.rbtnEinverstanden.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dlgBoxAbout
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(496, 600);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.groupBox1,
                                                                  this.chkPrgStart,
                                                                  this.txtHinweis,
                                                                  this.lblStrich,
                                                                  this.lblCopyright,
                                                                  this.lblVersion,
                                                                  this.lblProgrammname,
                                                                  this.picBDaDaLi,
                                                                  this.btnSchliessen});
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "dlgBoxAbout";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Über";
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion
	}
}
