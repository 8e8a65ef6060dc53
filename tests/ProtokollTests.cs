using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static DaDaLi.Tests.Hilfen;

namespace DaDaLi.Tests
{
	public class ProtokollTests
	{
		// "Speichern" with the save dialog answered: the offered name is checked, datei is typed in.
		static void Speichern(Fehlerprotokoll fp, string angeboten, string datei)
		{
			Modal(() => Rufe(fp, "mnuFehlerSpeichern_Click", null, EventArgs.Empty), f =>
			{
				var name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text == angeboten);
				if (name == null) { f.DialogResult = DialogResult.OK; return; }	// "overwrite it?"
				name.Text = datei;
				f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
			});
		}

		[Fact]
		public void SpeichernSchreibtProtokoll()
		{
			string dir = Ordner(), datei = Path.Combine(dir, "log.txt");
			File.WriteAllText(datei, new string('x', 500));
			using (var form = Start())
			using (var fp = new Fehlerprotokoll { Owner = form })
			{
				fp.Show();
				fp.txtProtokoll.Text = "Attributsperre: /tmp/a\r\n";
				Speichern(fp, "DaDaLiPk.txt", datei);
				Assert.Equal(fp.txtProtokoll.Text, File.ReadAllText(datei));
				Assert.Equal(datei, form.strProtokollDatei);
				fp.txtProtokoll.Text = "Attributsperre: /tmp/b\r\n";
				Speichern(fp, "log.txt", datei);
				Assert.Equal(fp.txtProtokoll.Text, File.ReadAllText(datei));
			}
		}

		// The PDF files that the PDF printer wrote for this user (cups-pdf: the user's home/PDF).
		static string[] Pdfs()
		{
			string home = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
			string dir = Path.Combine(home, "PDF");
			return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
		}

		static string Aufruf(string programm, string args)
		{
			var p = Process.Start(new ProcessStartInfo(programm, args) { UseShellExecute = false, RedirectStandardOutput = true });
			string aus = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return aus;
		}

		// Prints the log and waits for the PDF printer: the text of each printed page.
		static string[] Drucken(Fehlerprotokoll fp)
		{
			var vorher = Pdfs();
			Rufe(fp, "mnuFehlerDrucken_Click", null, EventArgs.Empty);
			for (int i = 0; i < 150 && Aufruf("lpstat", "-o") != ""; i++)
				Thread.Sleep(200);
			string neu = Pdfs().Except(vorher).Single();
			return Aufruf("pdftotext", "\"" + neu + "\" -").TrimEnd('\f').Split('\f');
		}

		[Fact]
		public void DruckenTeiltProtokollAufSeiten()
		{
			string datei = Path.Combine(Path.GetTempPath(), "dadali.txt");	// short: the header is centred in one line
			using (var form = Start())
			using (var fp = new Fehlerprotokoll { Owner = form })
			{
				fp.Show();
				// After the program's own handler: what each page took from the log (null: cancelled), and its number.
				var doc = Feld<PrintDocument>(fp, "printDoc");
				var teile = new List<string>();
				var nummern = new List<int>();
				string rest = "";
				doc.PrintPage += (s, e) =>
				{
					string jetzt = Feld<string>(fp, "strPrintText");
					teile.Add(e.Cancel ? null : rest.Substring(0, rest.Length - jetzt.Length));
					nummern.Add(Feld<int>(fp, "seitenNummer") - 1);
					rest = jetzt;
				};
				doc.PrintController = new PreviewPrintController();	// Mono would still send a blank sheet
				Rufe(fp, "mnuFehlerDrucken_Click", null, EventArgs.Empty);
				Assert.Equal(new string[] { null }, teile);
				doc.PrintController = new StandardPrintController();

				rest = fp.txtProtokoll.Text = string.Concat(Enumerable.Range(1, 150).Select(i => "Attributsperre: /tmp/d" + i + ".txt\r\n"));
				Speichern(fp, "DaDaLiPk.txt", datei);
				teile.Clear();
				nummern.Clear();
				var seiten = Drucken(fp);
				Assert.True(teile.Count > 1);
				Assert.Equal(fp.txtProtokoll.Text, string.Concat(teile));
				Assert.Equal(Enumerable.Range(1, teile.Count), nummern);
				// Each sheet starts with the header and the page's first line; under Mono that is all
				// that can be read of it (README, Printer).
				Assert.Equal(teile.Count, seiten.Length);
				for (int n = 0; n < seiten.Length; n++)
					Assert.StartsWith("DaDaLi-Fehlerprotokoll: " + datei + "\n" + teile[n].Split('\r')[0], seiten[n]);
			}
		}
	}
}
