/*
 * Tests Form1's start-up and settings: the drive roots in the tree, the forms' icons, the
 * date-step buttons, the tooltip switch, the settings and licence choice kept in the current
 * user's registry between starts, the About box and the refresh menu. Each test starts the form
 * through Start, which answers the first About box. Registry tests delete the key first, so they
 * begin as a first start.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static DaDaLi.Tests.Hilfen;

namespace DaDaLi.Tests
{
	public class StartTests
	{
		const string Schluessel = @"Software\Ulrich_Alleza\DaDaLi\";

		static string[] Wurzeln(Form1 form)
		{
			// Sorted so that the order in which drives are listed does not matter.
			return Feld<TreeView>(form, "treeView").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(d => d).ToArray();
		}

		// The next start shows the About box with the licence not accepted (and then accepts it).
		static void StartFragtLizenzNeu()
		{
			bool? lizenz = null;
			// Notes whether the licence was already accepted when the box appeared, then accepts
			// it so that Start can close the box.
			using (Start(about => { lizenz = about.rbtnEinverstanden.Checked; about.rbtnEinverstanden.Checked = true; }))
				Assert.False(lizenz);
		}

		[Fact]
		public void StartZeigtLaufwerke()
		{
			using (var form = Start())
			{
				Assert.True(form.Visible);
				Assert.Equal(Directory.GetLogicalDrives().OrderBy(d => d), Wurzeln(form));
			}
		}

		[Fact]
		public void FormulareHabenIhreRessourcen()
		{
			using (var fp = new Fehlerprotokoll())
			using (var about = new dlgBoxAbout())
			{
				Assert.NotNull(fp.Icon);
				Assert.NotNull(about.Icon);
			}
		}

		[Fact]
		public void DatumsknoepfeStellenDenPicker()
		{
			using (var form = Start())
			{
				var picker = Feld<DateTimePicker>(form, "dateTimePicker1");
				var start = new DateTime(2010, 3, 5, 10, 20, 30);
				Func<string, DateTime> klick = name =>
				{
					picker.Value = start;
					Feld<Button>(form, name).PerformClick();
					return picker.Value;
				};
				// Each button steps one unit up and its Minus twin one unit down; for example,
				// with start 2010-03-05 10:20:30, btnMonat gives 2010-04-05 and btnMonatMinus
				// gives 2010-02-05. AddMonths and AddYears take int and fit as method groups,
				// while the others take double and need lambdas.
				var schritte = new (string, Func<int, DateTime>)[] {
					("Tag", n => start.AddDays(n)), ("Monat", start.AddMonths), ("Jahr", start.AddYears),
					("Stunde", n => start.AddHours(n)), ("Minute", n => start.AddMinutes(n)), ("Sekunde", n => start.AddSeconds(n)) };
				foreach (var (name, plus) in schritte)
				{
					Assert.Equal(plus(1), klick("btn" + name));
					Assert.Equal(plus(-1), klick("btn" + name + "Minus"));
				}

				// Also in cultures whose dates are shorter than ten characters ("3/5/2010") or not Gregorian.
				var kultur = Thread.CurrentThread.CurrentCulture;
				try
				{
					foreach (var k in new[] { kultur, new CultureInfo("en-US"), new CultureInfo("ar-SA") })
					{
						Thread.CurrentThread.CurrentCulture = k;
						// Heute keeps the time and sets today's date, Jetzt keeps the date and
						// sets the current time, Neujahr moves the date to 2000-01-01, and NullUhr
						// sets midnight.
						Assert.Equal(DateTime.Today + start.TimeOfDay, klick("btnHeute"));
						DateTime jetzt = klick("btnJetzt");
						Assert.Equal(start.Date, jetzt.Date);
						// The picked time must lie between zero and one minute before now.
						Assert.InRange(DateTime.Now.TimeOfDay - jetzt.TimeOfDay, TimeSpan.Zero, TimeSpan.FromMinutes(1));
						Assert.Equal(new DateTime(2000, 1, 1) + start.TimeOfDay, klick("btnNeujahr"));
						Assert.Equal(start.Date, klick("btnNullUhr"));
					}
				}
				finally { Thread.CurrentThread.CurrentCulture = kultur; }
			}
		}

		[Fact]
		public void ToolTipSchaltetUm()
		{
			using (var form = Start())
			{
				var menu = Feld<MenuItem>(form, "mnuAnsichtToolTip");
				bool an = menu.Checked;
				menu.PerformClick();
				Assert.Equal(!an, menu.Checked);
				Assert.Equal(!an, form.tTMain.Active);
			}
		}

		[Fact]
		public void EinstellungenBleibenBisZumNaechstenStart()
		{
			// False: no exception if the key does not exist yet.
			Registry.CurrentUser.DeleteSubKeyTree(Schluessel, false);
			bool tip;
			// Ticking chkPrgStart asks for the About box to be left out on later starts.
			using (var form = Start(about => { about.rbtnEinverstanden.Checked = true; about.chkPrgStart.Checked = true; }))
			{
				form.Location = new Point(40, 50);
				var menu = Feld<MenuItem>(form, "mnuAnsichtToolTip");
				menu.PerformClick();
				tip = menu.Checked;
				form.Close();
			}
			using (var k = Registry.CurrentUser.OpenSubKey(Schluessel))
			{
				// The location is stored as numbers; the flags are stored as the strings "True"
				// and "False".
				Assert.Equal(new object[] { "1.1", 40, 50, "False", "True", tip.ToString() },
					new[] { "Version", "LocationX", "LocationY", "About", "LizenzOK", "ToolTip" }.Select(n => k.GetValue(n)));
			}
			bool gezeigt = false;
			// gezeigt stays false only if the About box is not shown on this start.
			using (var form = Start(about => gezeigt = true))
			{
				Assert.False(gezeigt);
				Assert.True(form.bLizenzOK);
				Assert.Equal(tip, Feld<MenuItem>(form, "mnuAnsichtToolTip").Checked);
				form.Close();
			}
			// A stored version other than the current one makes the next start ask for the licence
			// again.
			using (var k = Registry.CurrentUser.OpenSubKey(Schluessel, true))
				k.SetValue("Version", "1.0");
			StartFragtLizenzNeu();
		}

		[Fact]
		public void UeberZeigtVersionUndHaeltLizenzwahl()
		{
			Registry.CurrentUser.DeleteSubKeyTree(Schluessel, false);
			using (var form = Start())
			{
				string[] texte = null;
				Modal(() => Feld<MenuItem>(form, "mnuHilfeUeber").PerformClick(), f =>
				{
					var about = (dlgBoxAbout)f;
					texte = new[] { about.lblVersion.Text, about.lblCopyright.Text };
					about.chkPrgStart.Checked = true;
					((IButtonControl)about.AcceptButton).PerformClick();
				});
				Assert.Equal(new[] { "Version 1.1", "Copyright © 2003 - 2010 by Ulrich Alleza" }, texte);
				// The About box opened from the menu also records the suppress choice and the
				// licence.
				Assert.True(form.bAboutUnterdruecken);
				Assert.True(form.bLizenzOK);
				form.Close();
			}
			// Start fails the test if the suppressed About box appears at all.
			using (var form = Start(about => Assert.Fail("unterdrückt")))
			{
				Modal(() => Feld<MenuItem>(form, "mnuHilfeUeber").PerformClick(), f =>
				{
					// Turning the licence down through the menu clears bLizenzOK and hides the
					// form.
					Feld<RadioButton>(f, "rbtnNichtEinverstanden").PerformClick();
					((IButtonControl)f.AcceptButton).PerformClick();
				});
				Assert.False(form.bLizenzOK);
				Assert.False(form.Visible);
			}
			// The next start asks again, although the box was to be suppressed.
			StartFragtLizenzNeu();
		}

		[Fact]
		public void AktualisierenBautBaumNeuAuf()
		{
			using (var form = Start())
			{
				Feld<TreeView>(form, "treeView").SelectedNode = Knoten(form, Ordner());
				var list = Feld<ListView>(form, "listView");
				Assert.NotEmpty(list.Items);
				Feld<MenuItem>(form, "mnuAnsichtAktualisieren").PerformClick();
				// Refreshing empties the list and rebuilds the roots from the current drives.
				Assert.Empty(list.Items);
				Assert.Equal(Directory.GetLogicalDrives().OrderBy(d => d), Wurzeln(form));
				// Only the drives' own subfolders are read again; nothing below them is left over.
				Assert.All(Feld<TreeView>(form, "treeView").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()), n => Assert.Empty(n.Nodes));
			}
		}
	}
}
