/*
 * Shows a window for browsing drives and folders and setting the timestamps of files to the
 * current time or to a time picked in a date-time picker. The folder tree is filled lazily. Drives
 * are added with one level of children, and expanding a node loads the next level of each child.
 * Selecting a node, or activating an entry in the list, refills the detail list and the path label
 * and clears the three option boxes. The two date buttons run DatumAendern, which asks for
 * confirmation, passes the folder and options to DateiDatum.ChangeDirectoryDateTime, and shows any
 * error text in Fehlerprotokoll. Window position, the About and license flags and the tooltip
 * setting are read from a per-user registry key in OnLoad and written back in OnClosed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Runtime.InteropServices;    // zusätzlich
using Microsoft.Win32;                  // zusätzlich

namespace DaDaLi
{
	public class Form1 : System.Windows.Forms.Form
	{

		#region ------------ Designer Verwaltungscode  ---------------

		// Strings für Registry

		private const string strProgrammName = "DaDaLi";
		/// <summary>
		/// Value names under the per-user key in strRegKey. SaveRegistryInfo writes them and
		/// LoadRegistryInfo reads them, so a rename in one place leaves the stored value unread
		/// until it is saved again.
		/// </summary>
		private const string strWinState = "WindowState";
		private const string strLocationX = "LocationX";
		private const string strLocationY = "LocationY";
		private const string strVersion = "Version";
		private const string strAbout = "About";
		private const string strLizenzOK = "LizenzOK";
		private const string strToolTip = "ToolTip";
		private const string strCopyright = "Copyright © 2003 - 2010 by Ulrich Alleza";
		/// <summary>
		/// Stored under "Version" on close. When the stored text differs from this,
		/// LoadRegistryInfo resets the license and About flags, so changing this string makes the
		/// About dialog appear again at the next start.
		/// </summary>
		private const string strVersionsNr = "1.1";
		// Steuerzeichen für Kopf- und Fussdaten
		private const string nZ = "\r\n";      // Zeilenendezeichen     0D 0A

		// Variablen

		System.Windows.Forms.TreeView treeView;
		System.Windows.Forms.ListView listView;
		System.Windows.Forms.ImageList imageTreeView;
		System.Windows.Forms.ImageList ImageSmallIcons;
		System.Windows.Forms.ImageList ImageLargeIcons;
		System.Windows.Forms.ColumnHeader columnHeader1;
		System.Windows.Forms.ColumnHeader columnHeader2;
		System.Windows.Forms.ColumnHeader columnHeader3;
		System.Windows.Forms.ColumnHeader columnHeader4;
		System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuAnsicht;
		private System.Windows.Forms.MenuItem mnuAnsichtAktualisieren;
		private System.Windows.Forms.MenuItem mnuHilfe;
		private System.Windows.Forms.MenuItem mnuHilfeHilfe;
		private System.Windows.Forms.MenuItem mnuHilfeUeber;
		private System.Windows.Forms.MenuItem mnuAnsichtStrich2;
		private System.Windows.Forms.MenuItem mnuAnsichtToolTip;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		// DatuZeit ändern
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Button btnGewaehltesDatum;
		private System.Windows.Forms.GroupBox grpBDatumZeit;
		private System.Windows.Forms.Button btnNullUhr;
		private System.Windows.Forms.Button btnNeujahr;
		private System.Windows.Forms.GroupBox grpBAendern;
		public System.Windows.Forms.CheckBox chkBAVzAendern;
		public System.Windows.Forms.CheckBox chkBUVzAendern;

		private System.Windows.Forms.Button btnSekunde;
		private System.Windows.Forms.Button btnMinute;
		private System.Windows.Forms.Button btnStunde;
		private System.Windows.Forms.Button btnJahr;
		private System.Windows.Forms.Button btnMonat;
		private System.Windows.Forms.Button btnTag;
		private System.Windows.Forms.Button btnTagMinus;
		private System.Windows.Forms.Button btnMonatMinus;
		private System.Windows.Forms.Button btnJahrMinus;
		private System.Windows.Forms.Button btnSekundeMinus;
		private System.Windows.Forms.Button btnMinuteMinus;
		private System.Windows.Forms.Button btnStundeMinus;
		private System.Windows.Forms.Button btnHeute;
		private System.Windows.Forms.Button btnJetzt;
		public System.Windows.Forms.CheckBox chkBUVzReadOnly;	

		/// <summary>
		/// Holds the bounds from the last time the window state was Normal. Only its X and Y are
		/// saved, so the position of a minimized or maximized window is never stored.
		/// </summary>
		Rectangle rectNormal;			// Rechteck bei Normaldarstellung

		#endregion

		#region ------------ Member Variablen  ---------------
		// Strings für Registry
		private string strRegKey = @"Software\Ulrich_Alleza\";


		protected string strProgName;		// Name des Programmes
		/// <summary>
		/// Lets Form1_Paint show the About dialog only on the first paint, not on every repaint.
		/// </summary>
		private bool bProgrammStart = true;	// Flag beim Programmstart
		/// <summary>
		/// True means the About dialog is not shown at start. It is stored inverted as "About", so
		/// true in the registry means "show it".
		/// </summary>
		public bool bAboutUnterdruecken;	// dlgBox ist freigegeben
		public bool bLizenzOK;				// True= Lizenz ok
		private int FormBreite = 808;		// Formbreite für alle Ansichten
		private int FormHoehe1 = 768;		// Formhoehe für  Ansicht 1
		/// <summary>
		/// Defaults to true only when no registry key exists. With a key present but no ToolTip
		/// value, Convert.ToBoolean(null) yields false.
		/// </summary>
		private bool bToolTip = true;		// ToolTip
		public string strStartupPfad = Application.StartupPath;	// Hier steht das Startup-Programm
		public string strProtokollDatei = "DaDaLiPk.txt";			// ProtokollDatei 


		/// <summary>
		/// The node whose folder the list shows. listView_ItemActivate searches its children to
		/// find the folder that was double-clicked.
		/// </summary>
		private System.Windows.Forms.TreeNode activeNode;
		private System.Windows.Forms.Label lblAdresse1;
		private System.Windows.Forms.Label lblAdresse2;
		private System.Windows.Forms.Button btnAktuellesDatum;
		public System.Windows.Forms.ToolTip tTMain;

		#endregion  

		#region ------------ Konstruktor + Destruktor  ---------------
		/// <summary>
		/// Order matters here. Controls must exist before the tree is filled, and strRegKey must be
		/// complete before OnLoad opens it. The program name and a backslash are appended to the
		/// base path.
		/// </summary>
		public Form1()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			strProgName = strProgrammName;
			// Registry für Daten
			strRegKey = strRegKey + strProgName + @"\";
			// Ttitelzeile
			this.Text = strProgName + "      Version " + strVersionsNr + "      " + strCopyright;

			// Rechteck für Normaldarstellung
			rectNormal = this.DesktopBounds;

			// Keeps drives and subfolders in alphabetical order by node text, whatever order the
			// file system returns them in.
			treeView.Sorted = true;
			// Laufwerke anzeigen
			string[] dirs = Directory.GetLogicalDrives();
			TreeNode tw;
			foreach (string dir in dirs)
			{
				tw = treeView.Nodes.Add(dir);
				// Loads only the drive's first level, so each drive shows an expand marker without
				// the whole disk being scanned.
				AllSubDirectories(tw);
				// Laufwerk C:\ vor den Einsprung
				if (dir == @"C:\")
				{
					// Marks C:\ as the starting selection. On a machine without C:\ nothing is
					// selected and the list starts empty.
					treeView.SelectedNode = tw;
				}
			}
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
		#endregion

		#region ------------ Ereignisbehandlung  ---------------

		protected override void OnMove(System.EventArgs ea)		// Programmfenster bewegt
		{
			base.OnMove (ea);
			// Only Normal bounds are remembered, so a minimize or maximize does not overwrite the
			// position that will be saved.
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
				rectNormal = this.DesktopBounds ;		// Position normal
		}

		protected override void OnResize (System.EventArgs ea)		// Programmfenster vergrössert
		{
			base.OnResize (ea);				// erst die Basisklasse aufrufen
			if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
				rectNormal = this.DesktopBounds ;		// Position normal
		}

		// Programm starten
		protected override void OnLoad(System.EventArgs ea)
		{
			// Daten aus der Registry lesen
			RegistryKey regk = Registry.CurrentUser.OpenSubKey(strRegKey);
			// On the first run there is no key, so the designer defaults stay in effect.
			if (regk != null)
			{
				// Runs before base.OnLoad because that call raises Load, and Form1_Load applies
				// bToolTip, which must already hold the registry value.
				LoadRegistryInfo(regk);		// Registrydaten laden
				regk.Close();		
			}

			base.OnLoad (ea);
		}



		protected override void OnClosed(System.EventArgs ea)				// Programmende
		{
			base.OnClosed(ea);
			// Daten in die Registry schreiben
			RegistryKey regk = Registry.CurrentUser.OpenSubKey(strRegKey, true);
			// OpenSubKey gibt null zurück, falls der Schlüssel nicht gefunden wurde.
			if (regk == null)
				regk = Registry.CurrentUser.CreateSubKey(strRegKey);
		
			// The key is never null here, because CreateSubKey created it if OpenSubKey found
			// nothing.
			SaveRegistryInfo(regk);		// Registrydaten speichern
			regk.Close();		
		}
		#endregion

		#region ------------ Registry Daten   ---------------

		// Hier stehen die allgemeinen Initialisierungsroutinen

		protected virtual void SaveRegistryInfo(RegistryKey regkey)
		{
			// Always Normal, so the next start never opens minimized or maximized, whatever state
			// the window had on close.
			regkey.SetValue(strWinState, (int) FormWindowState.Normal);
			// use Normal instead of Minimized, Maximized, or get the values from rectNormal
			regkey.SetValue(strLocationX, rectNormal.X) ;		// Fensterlinien Ecke
			regkey.SetValue(strLocationY, rectNormal.Y) ;		// Fensteroberkante
			regkey.SetValue(strVersion, strVersionsNr) ;		// Version nicht ändern
			regkey.SetValue(strAbout, !this.bAboutUnterdruecken) ;	// Beim Programmstart anzeigen
			regkey.SetValue(strLizenzOK, this.bLizenzOK) ;	// Lizenz akzeptiert
			regkey.SetValue(strToolTip, bToolTip);			// ToolTip
			regkey.Close();			
		}
		protected virtual void LoadRegistryInfo(RegistryKey regkey)
		{

			// Values were written as ints, so the unboxing cast works. The default 100 applies
			// only when the value is missing.
			this.Left = (int) regkey.GetValue(strLocationX, 100);
			this.Top = (int) regkey.GetValue(strLocationY, 100);
			// About
			bAboutUnterdruecken = !Convert.ToBoolean(regkey.GetValue(strAbout));
			// Lizenz
			bLizenzOK = Convert.ToBoolean(regkey.GetValue(strLizenzOK));
			// falls Version geändert wurde
			if (strVersionsNr != Convert.ToString(regkey.GetValue(strVersion)))
			{
				// For example, a stored "1.0" against "1.1" clears both flags. A missing Version
				// value gives "" from Convert.ToString(null), which also resets them.
				bLizenzOK = false;
				bAboutUnterdruecken = false;
			}

			bToolTip = Convert.ToBoolean(regkey.GetValue(strToolTip));
			// Symbolized? 
			this.WindowState = (FormWindowState) regkey.GetValue(strWinState, (int) FormWindowState.Normal);
		}
		#endregion

		#region ------------ Windows Form Designer Verwaltungscode   ---------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageTreeView = new System.Windows.Forms.ImageList(this.components);
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.ImageLargeIcons = new System.Windows.Forms.ImageList(this.components);
			this.ImageSmallIcons = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuAnsicht = new System.Windows.Forms.MenuItem();
			this.mnuAnsichtAktualisieren = new System.Windows.Forms.MenuItem();
			this.mnuAnsichtStrich2 = new System.Windows.Forms.MenuItem();
			this.mnuAnsichtToolTip = new System.Windows.Forms.MenuItem();
			this.mnuHilfe = new System.Windows.Forms.MenuItem();
			this.mnuHilfeHilfe = new System.Windows.Forms.MenuItem();
			this.mnuHilfeUeber = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lblAdresse1 = new System.Windows.Forms.Label();
			this.lblAdresse2 = new System.Windows.Forms.Label();
			this.btnAktuellesDatum = new System.Windows.Forms.Button();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.btnGewaehltesDatum = new System.Windows.Forms.Button();
			this.grpBDatumZeit = new System.Windows.Forms.GroupBox();
			this.btnJetzt = new System.Windows.Forms.Button();
			this.btnHeute = new System.Windows.Forms.Button();
			this.btnStundeMinus = new System.Windows.Forms.Button();
			this.btnMinuteMinus = new System.Windows.Forms.Button();
			this.btnSekundeMinus = new System.Windows.Forms.Button();
			this.btnJahrMinus = new System.Windows.Forms.Button();
			this.btnMonatMinus = new System.Windows.Forms.Button();
			this.btnTagMinus = new System.Windows.Forms.Button();
			this.btnSekunde = new System.Windows.Forms.Button();
			this.btnMinute = new System.Windows.Forms.Button();
			this.btnStunde = new System.Windows.Forms.Button();
			this.btnJahr = new System.Windows.Forms.Button();
			this.btnMonat = new System.Windows.Forms.Button();
			this.btnTag = new System.Windows.Forms.Button();
			this.btnNeujahr = new System.Windows.Forms.Button();
			this.btnNullUhr = new System.Windows.Forms.Button();
			this.grpBAendern = new System.Windows.Forms.GroupBox();
			this.chkBUVzReadOnly = new System.Windows.Forms.CheckBox();
			this.chkBUVzAendern = new System.Windows.Forms.CheckBox();
			this.chkBAVzAendern = new System.Windows.Forms.CheckBox();
			this.tTMain = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.grpBDatumZeit.SuspendLayout();
			this.grpBAendern.SuspendLayout();
			this.SuspendLayout();
			//
			// treeView
			//
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.ImageIndex = 2;
			this.treeView.ImageList = this.imageTreeView;
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = 1;
			this.treeView.Size = new System.Drawing.Size(248, 400);
			this.treeView.TabIndex = 0;
			this.tTMain.SetToolTip(this.treeView, "Verzeichnisbaum");
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
			//
			// imageTreeView
			//
			this.imageTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageTreeView.ImageSize = new System.Drawing.Size(16, 16);
			this.imageTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTreeView.ImageStream")));
			this.imageTreeView.TransparentColor = System.Drawing.Color.Transparent;
			//
			// listView
			//
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																							this.columnHeader1,
																																							this.columnHeader2,
																																							this.columnHeader3,
																																							this.columnHeader4});
			this.listView.Dock = System.Windows.Forms.DockStyle.Right;
			this.listView.LargeImageList = this.ImageLargeIcons;
			this.listView.Location = new System.Drawing.Point(248, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(560, 400);
			this.listView.SmallImageList = this.ImageSmallIcons;
			this.listView.TabIndex = 1;
			this.tTMain.SetToolTip(this.listView, "Dateifenster");
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Dateiname";
			this.columnHeader1.Width = 230;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Größe";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 80;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Geändert";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 140;
			//
			// columnHeader4
			//
			this.columnHeader4.Text = "Attribute";
			this.columnHeader4.Width = 75;
			//
			// ImageLargeIcons
			//
			this.ImageLargeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageLargeIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.ImageLargeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageLargeIcons.ImageStream")));
			this.ImageLargeIcons.TransparentColor = System.Drawing.Color.Transparent;
			//
			// ImageSmallIcons
			//
			this.ImageSmallIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageSmallIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageSmallIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageSmallIcons.ImageStream")));
			this.ImageSmallIcons.TransparentColor = System.Drawing.Color.Transparent;
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							this.mnuAnsicht,
																																							this.mnuHilfe});
			//
			// mnuAnsicht
			//
			this.mnuAnsicht.Index = 0;
			this.mnuAnsicht.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																								this.mnuAnsichtAktualisieren,
																																								this.mnuAnsichtStrich2,
																																								this.mnuAnsichtToolTip});
			this.mnuAnsicht.Text = "&Ansicht";
			//
			// mnuAnsichtAktualisieren
			//
			this.mnuAnsichtAktualisieren.Index = 0;
			this.mnuAnsichtAktualisieren.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuAnsichtAktualisieren.Text = "&Aktualisieren";
			this.mnuAnsichtAktualisieren.Click += new System.EventHandler(this.mnuAnsichtAktualisieren_Click);
			//
			// mnuAnsichtStrich2
			//
			this.mnuAnsichtStrich2.Index = 1;
			this.mnuAnsichtStrich2.Text = "-";
			//
			// mnuAnsichtToolTip
			//
			this.mnuAnsichtToolTip.Checked = true;
			this.mnuAnsichtToolTip.Index = 2;
			this.mnuAnsichtToolTip.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuAnsichtToolTip.Text = "ToolTip";
			this.mnuAnsichtToolTip.Click += new System.EventHandler(this.mnuAnsichtToolTip_Click);
			//
			// mnuHilfe
			//
			this.mnuHilfe.Index = 1;
			this.mnuHilfe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							this.mnuHilfeHilfe,
																																							this.mnuHilfeUeber});
			this.mnuHilfe.Text = "Hilfe";
			//
			// mnuHilfeHilfe
			//
			this.mnuHilfeHilfe.Index = 0;
			this.mnuHilfeHilfe.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHilfeHilfe.Text = "Hilfe";
			this.mnuHilfeHilfe.Click += new System.EventHandler(this.mnuHilfeHilfe_Click);
			//
			// mnuHilfeUeber
			//
			this.mnuHilfeUeber.Index = 1;
			this.mnuHilfeUeber.Text = "Über";
			this.mnuHilfeUeber.Click += new System.EventHandler(this.mnuHilfeUeber_Click);
			//
			// panel1
			//
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						 this.splitter1,
																																						 this.treeView,
																																						 this.listView});
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(808, 400);
			this.panel1.TabIndex = 0;
			//
			// splitter1
			//
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(244, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 400);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			//
			// lblAdresse1
			//
			this.lblAdresse1.Name = "lblAdresse1";
			this.lblAdresse1.Size = new System.Drawing.Size(80, 20);
			this.lblAdresse1.TabIndex = 4;
			this.lblAdresse1.Text = "Verzeichnis:";
			this.lblAdresse1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblAdresse2
			//
			this.lblAdresse2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblAdresse2.Location = new System.Drawing.Point(80, 0);
			this.lblAdresse2.Name = "lblAdresse2";
			this.lblAdresse2.Size = new System.Drawing.Size(424, 20);
			this.lblAdresse2.TabIndex = 5;
			this.lblAdresse2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnAktuellesDatum
			//
			this.btnAktuellesDatum.BackColor = System.Drawing.Color.Moccasin;
			this.btnAktuellesDatum.Location = new System.Drawing.Point(176, 432);
			this.btnAktuellesDatum.Name = "btnAktuellesDatum";
			this.btnAktuellesDatum.Size = new System.Drawing.Size(128, 32);
			this.btnAktuellesDatum.TabIndex = 3;
			this.btnAktuellesDatum.Text = "Aktuelles Datum";
			this.tTMain.SetToolTip(this.btnAktuellesDatum, "Dateidatum = aktuelles Tagesdatum und aktuelle Zeit");
			this.btnAktuellesDatum.Click += new System.EventHandler(this.btnAktuellesDatum_Click);
			//
			// dateTimePicker1
			//
			this.dateTimePicker1.CustomFormat = "dd.MM.yyyy  HH:mm:ss";
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(608, 0);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.TabIndex = 6;
			this.tTMain.SetToolTip(this.dateTimePicker1, "Datum und Zeit wählen");
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(504, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 22);
			this.label1.TabIndex = 7;
			this.label1.Text = "Datum und Zeit:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// btnGewaehltesDatum
			//
			this.btnGewaehltesDatum.BackColor = System.Drawing.Color.Moccasin;
			this.btnGewaehltesDatum.Location = new System.Drawing.Point(176, 480);
			this.btnGewaehltesDatum.Name = "btnGewaehltesDatum";
			this.btnGewaehltesDatum.Size = new System.Drawing.Size(128, 32);
			this.btnGewaehltesDatum.TabIndex = 8;
			this.btnGewaehltesDatum.Text = "Gewähltes Datum";
			this.tTMain.SetToolTip(this.btnGewaehltesDatum, "Dateidatum = gewähltes Datum mit Zeit wie oben rechts eingestelllt ");
			this.btnGewaehltesDatum.Click += new System.EventHandler(this.btnGewaehltesDatum_Click);
			//
			// grpBDatumZeit
			//
			this.grpBDatumZeit.Controls.AddRange(new System.Windows.Forms.Control[] {
																																								this.btnJetzt,
																																								this.btnHeute,
																																								this.btnStundeMinus,
																																								this.btnMinuteMinus,
																																								this.btnSekundeMinus,
																																								this.btnJahrMinus,
																																								this.btnMonatMinus,
																																								this.btnTagMinus,
																																								this.btnSekunde,
																																								this.btnMinute,
																																								this.btnStunde,
																																								this.btnJahr,
																																								this.btnMonat,
																																								this.btnTag,
																																								this.btnNeujahr,
																																								this.btnNullUhr});
			this.grpBDatumZeit.Location = new System.Drawing.Point(312, 424);
			this.grpBDatumZeit.Name = "grpBDatumZeit";
			this.grpBDatumZeit.Size = new System.Drawing.Size(488, 88);
			this.grpBDatumZeit.TabIndex = 11;
			this.grpBDatumZeit.TabStop = false;
			this.grpBDatumZeit.Text = "Datum und Zeit";
			//
			// btnJetzt
			//
			this.btnJetzt.BackColor = System.Drawing.Color.Linen;
			this.btnJetzt.Location = new System.Drawing.Point(408, 56);
			this.btnJetzt.Name = "btnJetzt";
			this.btnJetzt.Size = new System.Drawing.Size(72, 24);
			this.btnJetzt.TabIndex = 25;
			this.btnJetzt.Text = "Jetzt";
			this.tTMain.SetToolTip(this.btnJetzt, "Aktuelle Zeit einsetzen");
			this.btnJetzt.Click += new System.EventHandler(this.btnJetzt_Click);
			//
			// btnHeute
			//
			this.btnHeute.BackColor = System.Drawing.Color.Linen;
			this.btnHeute.Location = new System.Drawing.Point(408, 24);
			this.btnHeute.Name = "btnHeute";
			this.btnHeute.Size = new System.Drawing.Size(72, 24);
			this.btnHeute.TabIndex = 24;
			this.btnHeute.Text = "Heute";
			this.tTMain.SetToolTip(this.btnHeute, "Heutiges Datum einsetzen");
			this.btnHeute.Click += new System.EventHandler(this.btnHeute_Click);
			//
			// btnStundeMinus
			//
			this.btnStundeMinus.Location = new System.Drawing.Point(88, 56);
			this.btnStundeMinus.Name = "btnStundeMinus";
			this.btnStundeMinus.Size = new System.Drawing.Size(16, 24);
			this.btnStundeMinus.TabIndex = 23;
			this.btnStundeMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnStundeMinus, "Stunde - 1");
			this.btnStundeMinus.Click += new System.EventHandler(this.btnStundeMinus_Click);
			//
			// btnMinuteMinus
			//
			this.btnMinuteMinus.Location = new System.Drawing.Point(192, 56);
			this.btnMinuteMinus.Name = "btnMinuteMinus";
			this.btnMinuteMinus.Size = new System.Drawing.Size(16, 24);
			this.btnMinuteMinus.TabIndex = 22;
			this.btnMinuteMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnMinuteMinus, "Minute - 1");
			this.btnMinuteMinus.Click += new System.EventHandler(this.btnMinuteMinus_Click);
			//
			// btnSekundeMinus
			//
			this.btnSekundeMinus.Location = new System.Drawing.Point(296, 56);
			this.btnSekundeMinus.Name = "btnSekundeMinus";
			this.btnSekundeMinus.Size = new System.Drawing.Size(16, 24);
			this.btnSekundeMinus.TabIndex = 21;
			this.btnSekundeMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnSekundeMinus, "Sekunde - 1");
			this.btnSekundeMinus.Click += new System.EventHandler(this.btnSekundeMinus_Click);
			//
			// btnJahrMinus
			//
			this.btnJahrMinus.Location = new System.Drawing.Point(296, 24);
			this.btnJahrMinus.Name = "btnJahrMinus";
			this.btnJahrMinus.Size = new System.Drawing.Size(16, 24);
			this.btnJahrMinus.TabIndex = 20;
			this.btnJahrMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnJahrMinus, "Jahr - 1");
			this.btnJahrMinus.Click += new System.EventHandler(this.btnJahrMinus_Click);
			//
			// btnMonatMinus
			//
			this.btnMonatMinus.Location = new System.Drawing.Point(192, 24);
			this.btnMonatMinus.Name = "btnMonatMinus";
			this.btnMonatMinus.Size = new System.Drawing.Size(16, 24);
			this.btnMonatMinus.TabIndex = 19;
			this.btnMonatMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnMonatMinus, "Monat - 1");
			this.btnMonatMinus.Click += new System.EventHandler(this.btnMonatMinus_Click);
			//
			// btnTagMinus
			//
			this.btnTagMinus.Location = new System.Drawing.Point(88, 24);
			this.btnTagMinus.Name = "btnTagMinus";
			this.btnTagMinus.Size = new System.Drawing.Size(16, 24);
			this.btnTagMinus.TabIndex = 18;
			this.btnTagMinus.Text = "-";
			this.tTMain.SetToolTip(this.btnTagMinus, "Tag - 1");
			this.btnTagMinus.Click += new System.EventHandler(this.btnTagMinus_Click);
			//
			// btnSekunde
			//
			this.btnSekunde.Location = new System.Drawing.Point(216, 56);
			this.btnSekunde.Name = "btnSekunde";
			this.btnSekunde.Size = new System.Drawing.Size(80, 24);
			this.btnSekunde.TabIndex = 17;
			this.btnSekunde.Text = "Sekunde +";
			this.tTMain.SetToolTip(this.btnSekunde, "Sekunde + 1");
			this.btnSekunde.Click += new System.EventHandler(this.btnSekunde_Click);
			//
			// btnMinute
			//
			this.btnMinute.Location = new System.Drawing.Point(112, 56);
			this.btnMinute.Name = "btnMinute";
			this.btnMinute.Size = new System.Drawing.Size(80, 24);
			this.btnMinute.TabIndex = 16;
			this.btnMinute.Text = "Minute +";
			this.tTMain.SetToolTip(this.btnMinute, "Minute + 1");
			this.btnMinute.Click += new System.EventHandler(this.btnMinute_Click);
			//
			// btnStunde
			//
			this.btnStunde.Location = new System.Drawing.Point(8, 56);
			this.btnStunde.Name = "btnStunde";
			this.btnStunde.Size = new System.Drawing.Size(80, 24);
			this.btnStunde.TabIndex = 15;
			this.btnStunde.Text = "Stunde +";
			this.tTMain.SetToolTip(this.btnStunde, "Stunde + 1");
			this.btnStunde.Click += new System.EventHandler(this.btnStunde_Click);
			//
			// btnJahr
			//
			this.btnJahr.Location = new System.Drawing.Point(216, 24);
			this.btnJahr.Name = "btnJahr";
			this.btnJahr.Size = new System.Drawing.Size(80, 24);
			this.btnJahr.TabIndex = 14;
			this.btnJahr.Text = "Jahr +";
			this.tTMain.SetToolTip(this.btnJahr, "Jahr + 1");
			this.btnJahr.Click += new System.EventHandler(this.btnJahr_Click);
			//
			// btnMonat
			//
			this.btnMonat.Location = new System.Drawing.Point(112, 24);
			this.btnMonat.Name = "btnMonat";
			this.btnMonat.Size = new System.Drawing.Size(80, 24);
			this.btnMonat.TabIndex = 13;
			this.btnMonat.Text = "Monat +";
			this.tTMain.SetToolTip(this.btnMonat, "Monat + 1");
			this.btnMonat.Click += new System.EventHandler(this.btnMonat_Click);
			//
			// btnTag
			//
			this.btnTag.Location = new System.Drawing.Point(8, 24);
			this.btnTag.Name = "btnTag";
			this.btnTag.Size = new System.Drawing.Size(80, 24);
			this.btnTag.TabIndex = 12;
			this.btnTag.Text = "Tag +";
			this.tTMain.SetToolTip(this.btnTag, "Tag + 1");
			this.btnTag.Click += new System.EventHandler(this.btnTag_Click);
			//
			// btnNeujahr
			//
			this.btnNeujahr.BackColor = System.Drawing.Color.Linen;
			this.btnNeujahr.Location = new System.Drawing.Point(320, 24);
			this.btnNeujahr.Name = "btnNeujahr";
			this.btnNeujahr.Size = new System.Drawing.Size(80, 24);
			this.btnNeujahr.TabIndex = 11;
			this.btnNeujahr.Text = "01.01.2000";
			this.tTMain.SetToolTip(this.btnNeujahr, "Dieses Datum einsetzen");
			this.btnNeujahr.Click += new System.EventHandler(this.btnNeujahr_Click_1);
			//
			// btnNullUhr
			//
			this.btnNullUhr.BackColor = System.Drawing.Color.Linen;
			this.btnNullUhr.Location = new System.Drawing.Point(320, 56);
			this.btnNullUhr.Name = "btnNullUhr";
			this.btnNullUhr.Size = new System.Drawing.Size(80, 24);
			this.btnNullUhr.TabIndex = 10;
			this.btnNullUhr.Text = "00:00:00";
			this.tTMain.SetToolTip(this.btnNullUhr, "Diese Zeit einsetzen");
			this.btnNullUhr.Click += new System.EventHandler(this.btnNullUhr_Click_1);
			//
			// grpBAendern
			//
			this.grpBAendern.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							this.chkBUVzReadOnly,
																																							this.chkBUVzAendern,
																																							this.chkBAVzAendern});
			this.grpBAendern.Location = new System.Drawing.Point(8, 424);
			this.grpBAendern.Name = "grpBAendern";
			this.grpBAendern.Size = new System.Drawing.Size(160, 88);
			this.grpBAendern.TabIndex = 12;
			this.grpBAendern.TabStop = false;
			this.grpBAendern.Text = "Einbeziehen";
			//
			// chkBUVzReadOnly
			//
			this.chkBUVzReadOnly.Location = new System.Drawing.Point(8, 62);
			this.chkBUVzReadOnly.Name = "chkBUVzReadOnly";
			this.chkBUVzReadOnly.Size = new System.Drawing.Size(144, 20);
			this.chkBUVzReadOnly.TabIndex = 4;
			this.chkBUVzReadOnly.Text = "Read only";
			this.tTMain.SetToolTip(this.chkBUVzReadOnly, "Datum auch in schreibgeschützten Dateien ändern");
			this.chkBUVzReadOnly.CheckedChanged += new System.EventHandler(this.chkBUVzReadOnly_CheckedChanged);
			//
			// chkBUVzAendern
			//
			this.chkBUVzAendern.Location = new System.Drawing.Point(8, 40);
			this.chkBUVzAendern.Name = "chkBUVzAendern";
			this.chkBUVzAendern.Size = new System.Drawing.Size(144, 16);
			this.chkBUVzAendern.TabIndex = 3;
			this.chkBUVzAendern.Text = "Unterverzeichnisse";
			this.tTMain.SetToolTip(this.chkBUVzAendern, "Datum auch in allen Unterverzeichnissen ändern");
			this.chkBUVzAendern.CheckedChanged += new System.EventHandler(this.chkBUVzAendern_CheckedChanged);
			//
			// chkBAVzAendern
			//
			this.chkBAVzAendern.Location = new System.Drawing.Point(8, 18);
			this.chkBAVzAendern.Name = "chkBAVzAendern";
			this.chkBAVzAendern.Size = new System.Drawing.Size(136, 16);
			this.chkBAVzAendern.TabIndex = 2;
			this.chkBAVzAendern.Text = "Verzeichnisdatum";
			this.tTMain.SetToolTip(this.chkBAVzAendern, "Datum des aktuellen Verzeichnisses auch ändern");
			this.chkBAVzAendern.CheckedChanged += new System.EventHandler(this.chkBAVzAendern_CheckedChanged);
			//
			// Form1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(808, 518);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.grpBAendern,
																																	this.grpBDatumZeit,
																																	this.btnGewaehltesDatum,
																																	this.label1,
																																	this.dateTimePicker1,
																																	this.btnAktuellesDatum,
																																	this.lblAdresse2,
																																	this.lblAdresse1,
																																	this.panel1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DaDaLi - Dateidatum ändern";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.panel1.ResumeLayout(false);
			this.grpBDatumZeit.ResumeLayout(false);
			this.grpBAendern.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ------------ Das Hauptprogramm  ---------------

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
		/// such as dialogs and the clipboard.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}
		#endregion

		#region ------------ Form1 Application  ---------------
		/// <summary>
		/// Adds the immediate subfolders of a node's folder as child nodes. Any failure leaves the
		/// node without children instead of throwing.
		/// </summary>
		private void AllSubDirectories(TreeNode node)
		{
			// Laufwerk von Disc-Image ??
			if ((node.FullPath == @"A:\") || (node.FullPath == @"B:\"))
			{
				// A:\ and B:\ get different images from imageTreeView than the tree defaults
				// (ImageIndex 2, SelectedImageIndex 1).
				node.ImageIndex = 0;
				node.SelectedImageIndex = 2;
			}

			DirectoryInfo dirinfo;
			try
			{
				// An invalid path from KnotenPfad throws here, and the node simply stays without
				// children.
				dirinfo = new DirectoryInfo(KnotenPfad(node));
			}
			catch
			{
				return;
			}

			// For example, a drive with no medium does not exist at this moment and gets no
			// children.
			if (!dirinfo.Exists)
				return;

			DirectoryInfo[] dirinfos;
			try 
			{
				// Access-denied and I/O errors end here, so protected folders show no expand
				// marker.
				dirinfos = dirinfo.GetDirectories();
			}
			catch 
			{
				return;
			}

			// Eintraege in den Baum nur einmal
			if (node.Nodes.Count == 0)
			{
				// Runs only when the node has no children yet, so repeated BeforeExpand calls
				// never add duplicates. Menu refresh clears the nodes to force a reload.
				foreach (DirectoryInfo dir in dirinfos)
					node.Nodes.Add(dir.Name);
			}
		}

		// Der Pfad eines Knotens: Path.Combine setzt das Trennzeichen des Systems ("C:\Temp", "/tmp").
		private string KnotenPfad(TreeNode node)
		{
			// Builds the path recursively from the root. A node "A" under "Temp" under drive "C:\"
			// yields "C:\Temp\A".
			if (node.Parent == null)
				return node.Text;
			return Path.Combine(KnotenPfad(node.Parent), node.Text);
		}

		/// <summary>
		/// Fills the detail list from treeView.SelectedNode: an optional ".." entry first, then the
		/// folders, then the files.
		/// </summary>
		private void GetAllDirAndFileInfos()
		{
			// The list is cleared first, so every early return below leaves it empty.
			listView.Items.Clear();
			ListViewItem item;

			DirectoryInfo dirinfo;
			try
			{
				// If no node is selected, KnotenPfad throws a NullReferenceException, which this
				// catch also handles.
				dirinfo = new DirectoryInfo(KnotenPfad(treeView.SelectedNode));
			}
			catch
			{
				return ;
			}

			if (!dirinfo.Exists)
				return;

			// ".." uses image 0 and has no subitems. It is omitted at a drive root, so activating
			// it always has a parent node to move to.
			if (dirinfo.Parent != null)
				item = listView.Items.Add(" ..", 0);

			DirectoryInfo[] dirinfos;
			try
			{
				dirinfos = dirinfo.GetDirectories();
			}
			catch
			{
				return;
			}
			foreach (DirectoryInfo dirinfo2 in dirinfos)
			{
				// Folders get a leading space and image 1, and the size column stays empty.
				// listView_ItemActivate trims the space before comparing names.
				item = listView.Items.Add(" " + dirinfo2.Name, 1);
				item.SubItems.Add("");
				item.SubItems.Add(dirinfo2.LastWriteTime.ToString());
			}
			string strTemp;   
			foreach (FileInfo fileinfo in dirinfo.GetFiles())
			{
				item = listView.Items.Add(fileinfo.Name, 2);
				// Size in bytes, as plain digits without grouping.
				item.SubItems.Add(fileinfo.Length.ToString());
				item.SubItems.Add(fileinfo.LastWriteTime.ToString());
				strTemp = "";
				// The attribute column is "R " or four spaces, then A, H and S in that order. A
				// read-only, archived, hidden file shows "R AH", and a plain archived file shows "
				// A".
				if ((fileinfo.Attributes & FileAttributes.ReadOnly) != 0)
					strTemp += "R ";
				else  strTemp += "    ";
				if ((fileinfo.Attributes & FileAttributes.Archive) != 0)
					strTemp += "A";
				if ((fileinfo.Attributes & FileAttributes.Hidden) != 0)
					strTemp += "H";
				if ((fileinfo.Attributes & FileAttributes.System) != 0)
					strTemp += "S";

				item.SubItems.Add(strTemp);
			}
		}
		#endregion

		#region ------------ Mein Code  ---------------

		/// <summary>
		/// A node's children already exist when it expands. Loading each child's own subfolders now
		/// gives them expand markers, so the tree stays one level ahead of what is visible.
		/// </summary>
		private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			foreach (TreeNode node in e.Node.Nodes)
				AllSubDirectories(node);
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Set before the list is rebuilt, because later list activations search this node's
			// children.
			activeNode = e.Node;
			// Aktionen einsetzen
			GetAllDirAndFileInfos();
			// Adresse formatieren
			string Adresse = KnotenPfad(activeNode);
			// The three option boxes below are cleared so choices made for one folder never carry
			// over to the next.
			lblAdresse2.Text = Adresse;
			// Alle Optionponents auf Null
			chkBAVzAendern.Checked = false;
			chkBUVzAendern.Checked = false;
			chkBUVzReadOnly.Checked = false;
		}

		// Eintrag im Dateifenster wird doppelt geklickt
		private void listView_ItemActivate(object sender, System.EventArgs e)
		{
			// Although this loops over the selection, every navigation returns, so only the first
			// matching entry acts.
			foreach (ListViewItem item in listView.SelectedItems)
			{
				string strFile;
				// Uses the name without its leading space. The ".." case below does not need it.
				strFile = Path.Combine(KnotenPfad(treeView.SelectedNode), item.Text.TrimStart());

				// Selecting the parent raises AfterSelect, which reloads the list. activeNode is
				// set here as well.
				if (item.Text.Trim() == "..")
				{
					// Parent anwählen
					treeView.SelectedNode = treeView.SelectedNode.Parent;
					activeNode = treeView.SelectedNode;
					treeView.Refresh();
					// Parent expandieren
					treeView.SelectedNode.Expand();
					treeView.Focus();
					// Alle Optionponents auf Null
					chkBAVzAendern.Checked = false;
					chkBUVzAendern.Checked = false;
					chkBUVzReadOnly.Checked = false;
					return;
				}

				// For a folder path the attributes include Directory. A plain file falls through,
				// and nothing happens.
				FileInfo fileInfo = new FileInfo(strFile);
				if ((fileInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					// Matches the list name to a child node by trimmed text. Selecting that node
					// then refreshes the list through AfterSelect.
					foreach (TreeNode node in activeNode.Nodes)
					{
						if (item.Text.Trim() == node.Text.Trim())
						{
							treeView.SelectedNode = node;
							treeView.SelectedNode.Expand();
							activeNode = node;
							treeView.Refresh();
							treeView.Focus();
							// Alle Optionponents auf Null
							chkBAVzAendern.Checked = false;
							chkBUVzAendern.Checked = false;
							chkBUVzReadOnly.Checked = false;
							return;
						}
					}
				}
			}
		}

		// Button "Gewähltes Datum" gedrückt
		private void btnGewaehltesDatum_Click(object sender, System.EventArgs e)
		{
			// die gleiche Prozedur mit anderem Modus
			DatumAendern(1);
			// Options zurücksetzen falls gesetzt
			chkBUVzReadOnly.Checked = false;
			// Focus auf Baum setzen
			treeView.Focus();
		}

		// Button "Aktuelles Datum" gedrückt
		private void btnAktuellesDatum_Click(object sender, System.EventArgs e)
		{
			// die gleiche Prozedur mit anderem Modus
			DatumAendern(0);
			// Options zurücksetzen falls gesetzt
			chkBUVzReadOnly.Checked = false;
			// Focus auf Baum setzen
			treeView.Focus();
		}

		/// <summary>
		/// Modus 0 stamps the current time and 1 stamps the picker value. The folder comes from the
		/// selected tree node, not from activeNode.
		/// </summary>
		private void DatumAendern(int Modus)
		{
			string msg = "";
			// Inside this method, Directory names this string, so it hides the System.IO.Directory
			// class until the method ends.
			string Directory = KnotenPfad(treeView.SelectedNode);
			// Laufwerke können nicht geändert werden
			if (Directory == @"C:\")
			{
				// C:\ is rejected silently, with no message.
				treeView.Focus();
				return;
			}
			DialogResult Antwort;
			// Laufwerk 
			if (Directory.Length < 4)
			{
				// A length below 4 means a drive root such as "D:\" (three characters). Both
				// folder options are cleared, so the drive is changed without its folder date and
				// without subfolders.
				chkBAVzAendern.Checked = false;
				chkBUVzAendern.Checked = false;
				msg  = "Sie sind im Begriff das Dateidatum\r\n";
				msg += "im gesamten Laufwerk\r\n\r\n";
				msg += Directory + "\r\n\r\n";
				if (chkBUVzAendern.Checked) msg += "und in allen Unterverzeichnissen\r\n";
				msg += "in einem Arbeitsgang zu ändern!\r\n";
				msg += "Das kann lange dauern!\r\n\r\n";
				msg += "Wollen Sie das wirklich ???\r\n";
				// Sicherheitsabfrage
				Antwort = MessageBox.Show(msg, "Sicherheitshinweis", 
					MessageBoxButtons.OKCancel, 
					MessageBoxIcon.Exclamation, 
					MessageBoxDefaultButton.Button2);
				// ist Cancel angesagt
				if (Antwort == DialogResult.Cancel)
					return;
			}

			// Ändern soll das vorgewählte Verzeichnis
			msg = "Wollen Sie wirklich im Verzeichnis\r\n\r\n" + Directory + "\r\n\r\n";
			// This confirmation is always shown, even after the drive warning has already been
			// accepted.
			if(chkBUVzAendern.Checked) msg += "und in allen Unterverzeichnissen\r\n";
			msg += "das Dateidatum ändern?";
			// Sicherheitsabfrage
			Antwort = MessageBox.Show(msg, "Sicherheitsabfrage", 
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Exclamation, 
				MessageBoxDefaultButton.Button2);
			// ist Cancel angesagt
			if (Antwort == DialogResult.Cancel)
				return;

			// Yes keeps read-only files included and No continues without them. Cancel, which is
			// the default button, aborts.
			if (chkBUVzReadOnly.Checked)
			{
				msg  = "Sie wollen das Datum auch in schreib-\r\n";
				msg += "geschützten Dateien (Readonly) ändern!\r\n";
				msg += "Das kann zu schwerwiegenden Fehlern führen!\r\n\r\n";
				msg += "Wollen Sie das wirklich ???\r\n";
				// Sicherheitsabfrage doppelt wegen ChkBUVzReadOnly

				Antwort = MessageBox.Show(msg, "Sicherheitsabfrage", 
					MessageBoxButtons.YesNoCancel, 
					MessageBoxIcon.Exclamation, 
					MessageBoxDefaultButton.Button3);
				if (Antwort == DialogResult.Cancel)
					return;
				if (Antwort == DialogResult.No)
					this.chkBUVzReadOnly.Checked = false;
			}

			DateiDatum DaDaLi = null;
			// Aktuelles Datum
			if (Modus == 0)
				DaDaLi = new DateiDatum();
			// Gewähltes Datum
			if (Modus == 1)
				DaDaLi = new DateiDatum(dateTimePicker1.Value);			// Startbefehl
			// This works on the node's path from KnotenPfad, not on the tree's FullPath. The list is reloaded
			// afterwards so the new timestamps are visible.
			DaDaLi.ChangeDirectoryDateTime(Directory, 
				chkBAVzAendern.Checked, 
				chkBUVzAendern.Checked, 
				chkBUVzReadOnly.Checked);
			GetAllDirAndFileInfos();
			// False, falls Fehlermeldungen vorhanden
			if (DaDaLi.Fehler.Length > 0)
			{
				// Shows the collected error text modally, owned by this form, after the list has
				// been refreshed.
				Fehlerprotokoll FP = new Fehlerprotokoll();
				FP.Owner = this;
				FP.txtProtokoll.Text = DaDaLi.Fehler;
				// Keeps the text from opening fully highlighted.
				FP.txtProtokoll.SelectionLength = 0; 
				FP.ShowDialog();
			}
			// Focus auf Baum setzen
			treeView.Focus();
		}

		/// <summary>
		/// Each option box and date button ends by returning focus to the tree, so keyboard
		/// navigation continues there.
		/// </summary>
		private void chkBAVzAendern_CheckedChanged(object sender, System.EventArgs e)
		{
			treeView.Focus();
		}

		private void chkBUVzAendern_CheckedChanged(object sender, System.EventArgs e)
		{
			treeView.Focus();
		}

		private void chkBUVzReadOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			treeView.Focus();
		}

		private void btnNeujahr_Click_1(object sender, System.EventArgs e)
		{
			// The new date string is built in dd.MM.yyyy form and parsed with Convert.ToDateTime
			// in the invariant culture, whose calendar is Gregorian. Only the time of day is kept,
			// for example "01.01.2000 14:30:00".
			string t = dateTimePicker1.Value.TimeOfDay.ToString();
			dateTimePicker1.Value = Convert.ToDateTime("01.01.2000 " + t, System.Globalization.CultureInfo.InvariantCulture);
			treeView.Focus();
		}

		private void btnNullUhr_Click_1(object sender, System.EventArgs e)
		{
			string d;
			string t;
			// The date part alone, in the current culture's short form, such as "01.01.2000".
			d = dateTimePicker1.Value.Date.ToShortDateString();
			t = "00:00:00";
			// Parsed with the current culture, the same one ToShortDateString used, so the date
			// round-trips. The result is midnight of the picked day.
			dateTimePicker1.Value = Convert.ToDateTime(d + " " + t);
			treeView.Focus();
		}

		private void btnTag_Click(object sender, System.EventArgs e)
		{
			// The arrow buttons shift the picker value by one unit. A value outside the picker's
			// allowed range makes the assignment throw.
			dateTimePicker1.Value = dateTimePicker1.Value.AddDays(1);
			treeView.Focus();
		}

		private void btnTagMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddDays(-1);
			treeView.Focus();
		}

		private void btnMonat_Click(object sender, System.EventArgs e)
		{
			// AddMonths clamps the day. For example, 31.01 plus one month gives 28.02, or 29.02 in
			// a leap year.
			dateTimePicker1.Value = dateTimePicker1.Value.AddMonths(1);
			treeView.Focus();
		}

		private void btnMonatMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddMonths(-1);
			treeView.Focus();
		}

		private void btnJahr_Click(object sender, System.EventArgs e)
		{
			// AddYears clamps in the same way: 29.02.2004 plus one year gives 28.02.2005.
			dateTimePicker1.Value = dateTimePicker1.Value.AddYears(1);
			treeView.Focus();
		}

		private void btnJahrMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddYears(-1);
			treeView.Focus();
		}

		private void btnStunde_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddHours(1);
			treeView.Focus();
		}

		private void btnStundeMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddHours(-1);
			treeView.Focus();
		}

		private void btnMinute_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddMinutes(1);
			treeView.Focus();
		}

		private void btnMinuteMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddMinutes(-1);
			treeView.Focus();
		}

		private void btnSekunde_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddSeconds(1);
			treeView.Focus();
		}

		private void btnSekundeMinus_Click(object sender, System.EventArgs e)
		{
			dateTimePicker1.Value = dateTimePicker1.Value.AddSeconds(-1);
			treeView.Focus();
		}

		private void btnHeute_Click(object sender, System.EventArgs e)
		{
			string d; string t;
			// Keeps the picked time of day and replaces only the date with today, going through
			// current-culture strings.
			d = DateTime.Today.ToShortDateString();
			t = dateTimePicker1.Value.TimeOfDay.ToString();
			dateTimePicker1.Value = Convert.ToDateTime(d + " " + t);
			treeView.Focus();
		}

		private void btnJetzt_Click(object sender, System.EventArgs e)
		{
			string d;
			string t;
			// The mirror of btnHeute: keeps the picked date and replaces the time with the current
			// time.
			t = DateTime.Now.TimeOfDay.ToString();
			d = dateTimePicker1.Value.Date.ToShortDateString();
			dateTimePicker1.Value = Convert.ToDateTime(d + " " + t);
			treeView.Focus();
		}

		// Die Verzeichnisanzeige wird aktualisiert
		private void mnuAnsichtAktualisieren_Click(object sender, System.EventArgs e)
		{
			// hier die Verzeichnisse erneuern
			treeView.Nodes.Clear();
			// Das File-Window  löschen
			listView.Items.Clear();
			// Laufwerke anzeigen
			string[] dirs = Directory.GetLogicalDrives();
			// Repeats the constructor's drive scan after clearing the tree, so folders are re-read
			// from disk. Selecting C:\ raises AfterSelect, which refills the emptied list.
			TreeNode tw;
			foreach (string dir in dirs)
			{
				tw = treeView.Nodes.Add(dir);
				AllSubDirectories(tw);
				// Laufwerk C:\ vor den Einsprung
				if (dir == @"C:\")
				{
					treeView.SelectedNode = tw;
				}
			}
		}

		private void mnuHilfeUeber_Click(object sender, System.EventArgs e)
		{
			AboutZeigen();
		}
		#endregion
 
		#region ------------ Neuer Code  ---------------
		/// <summary>
		/// Passes the current flags to the dialog, shows it modally and reads the choices back. If
		/// the license is declined, that is written to the registry and the application exits.
		/// </summary>
		private void AboutZeigen()
		{
			dlgBoxAbout dlgZeigen = new dlgBoxAbout();
			dlgZeigen.lblVersion.Text = "Version " + strVersionsNr;
			dlgZeigen.lblCopyright.Text = strCopyright;
			dlgZeigen.chkPrgStart.Checked = bAboutUnterdruecken;
			dlgZeigen.rbtnEinverstanden.Checked = bLizenzOK;

			// Centers the dialog over the form. For example, a 600-pixel-high form and a 300-pixel
			// dialog give an offset of 150. A dialog larger than the form gets offset 0, so it
			// aligns with the form's edge.
			int iTop = (this.Height - dlgZeigen.Height) / 2;
			if (iTop < 0) iTop = 0;
			int iLeft = (this.Width - dlgZeigen.Width) / 2;
			if (iLeft < 0) iLeft = 0;

			dlgZeigen.Top = this.Top + iTop;
			dlgZeigen.Left = this.Left + iLeft;  
			dlgZeigen.ShowDialog();
			bAboutUnterdruecken = dlgZeigen.chkPrgStart.Checked;
			bLizenzOK = dlgZeigen.rbtnEinverstanden.Checked;
			if (!bLizenzOK)
			{
				// CreateSubKey also opens an existing key, so this works on the first run as well.
				RegistryKey regk = Registry.CurrentUser.CreateSubKey(strRegKey);
				regk.SetValue(strLizenzOK, false) ;	// Lizenz nicht akzepptiert
				bAboutUnterdruecken = false;
				regk.SetValue(strAbout, true);// Beim nächsten Start About wieder zeigen
				Application.Exit();
			}
		}

		/// <summary>
		/// Waits for the first paint so the About dialog opens over a visible main window.
		/// </summary>
		private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.bProgrammStart) 
			{
				bProgrammStart = false;		// nur beim Programmstart
				// About darstellen
				if (!this.bAboutUnterdruecken)
					AboutZeigen();
			}	
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Fixes the window at its designed size by setting both the minimum and the maximum to
			// it. Runs after LoadRegistryInfo, so bToolTip already holds the stored value.
			FormBreite = Size.Width;
			FormHoehe1 = Size.Height;
			this.MaximumSize = Size;
			this.MinimumSize = Size;
			mnuAnsichtToolTip.Checked = bToolTip;
			tTMain.Active = bToolTip;
		}

		private void mnuAnsichtToolTip_Click(object sender, System.EventArgs e)
		{
			// Toggles the tooltips immediately. The new state is saved to the registry in
			// OnClosed.
			bToolTip = !bToolTip;
			mnuAnsichtToolTip.Checked = bToolTip;
			tTMain.Active = bToolTip;
		}

		private void mnuHilfeHilfe_Click(object sender, System.EventArgs e)
		{
			// Opens the help file by its bare name, with no folder added to it, through the F1
			// menu entry.
			Help.ShowHelp(this, "DaDaLi.chm");
		}
		#endregion
	}
}
