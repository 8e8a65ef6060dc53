/*
 * Exercises Form1's folder browser and the date changer on a fresh temp folder from Ordner:
 * selecting and expanding tree nodes, double-clicking list rows, the two date buttons, and
 * DateiDatum called directly with its options. The form tests reach private controls and handlers
 * by name through Feld and Rufe, and they answer the modal boxes through Modal.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DaDaLi.Tests.Hilfen;

namespace DaDaLi.Tests
{
	public class OrdnerTests
	{
		/// <summary>
		/// Texts of all columns of a row, in order: name, size, write time, attributes.
		/// </summary>
		static string[] Zeile(ListViewItem item)
		{
			return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		[Fact]
		public void OrdnerWaehlenZeigtInhalt()
		{
			string dir = Ordner();
			using (var form = Start())
			{
				Feld<TreeView>(form, "treeView").SelectedNode = Knoten(form, dir);
				var items = Feld<ListView>(form, "listView").Items.Cast<ListViewItem>().ToDictionary(i => i.Text);
				// Folders appear with a leading space (" sub", and " .." for the parent); in
				// ordinal order a space (0x20) sorts before '.' and letters, so the folders come
				// first.
				Assert.Equal(new[] { " ..", " sub", ".h", "a.txt", "r.txt" }, items.Keys.OrderBy(k => k, StringComparer.Ordinal));
				var a = new FileInfo(Path.Combine(dir, "a.txt"));
				// "5" is the byte length of "Hallo", and four spaces stand for no attributes.
				Assert.Equal(new[] { "a.txt", "5", a.LastWriteTime.ToString(), "    " }, Zeile(items["a.txt"]));
				Assert.Equal("R ", Zeile(items["r.txt"])[3]);
				Assert.Equal("    H", Zeile(items[".h"])[3]);
				Assert.Equal(dir, Feld<Label>(form, "lblAdresse2").Text);
			}
		}

		[Fact]
		public void AufklappenFuelltUnterordner()
		{
			string dir = Ordner();
			using (var form = Start())
			{
				TreeNode node = Knoten(form, dir);
				Assert.Equal(new[] { "sub" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
				// Knoten expands the nodes above dir but not dir itself, so sub is listed while
				// its own children are still unloaded; expanding dir fills sub's children, one
				// level ahead.
				Assert.Empty(node.Nodes[0].Nodes);
				node.Expand();
				Assert.Equal(new[] { "deep" }, node.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void DoppelklickOeffnetOrdnerUndGehtZurueck()
		{
			string dir = Ordner();
			using (var form = Start())
			{
				var tree = Feld<TreeView>(form, "treeView");
				var list = Feld<ListView>(form, "listView");
				TreeNode node = Knoten(form, dir);
				tree.SelectedNode = node;
				list.Items.Cast<ListViewItem>().First(i => i.Text == " sub").Selected = true;
				// The handler is called directly with the list as sender; the selected row decides
				// where it goes.
				Rufe(form, "listView_ItemActivate", list, EventArgs.Empty);
				Assert.Same(node.Nodes[0], tree.SelectedNode);
				Assert.Equal(Path.Combine(dir, "sub"), Feld<Label>(form, "lblAdresse2").Text);
				list.Items.Cast<ListViewItem>().First(i => i.Text == " ..").Selected = true;
				Rufe(form, "listView_ItemActivate", list, EventArgs.Empty);
				Assert.Same(node, tree.SelectedNode);
			}
		}

		[Fact]
		public void DatumAendernSetztDateidatum()
		{
			string dir = Ordner();
			string a = Path.Combine(dir, "a.txt"), r = Path.Combine(dir, "r.txt");
			DateTime vorher = File.GetLastWriteTime(r);
			using (var form = Start())
			{
				Feld<TreeView>(form, "treeView").SelectedNode = Knoten(form, dir);
				var datum = new DateTime(2001, 2, 3, 4, 5, 6);
				Feld<DateTimePicker>(form, "dateTimePicker1").Value = datum;
				string protokoll = null;
				// Every modal box is closed with OK, and the text of the error log box is kept
				// when that box appears.
				Action<Form> ok = f =>
				{
					if (f is Fehlerprotokoll fp) protokoll = fp.txtProtokoll.Text;
					f.DialogResult = DialogResult.OK;
				};
				Modal(() => Feld<Button>(form, "btnGewaehltesDatum").PerformClick(), ok);
				Assert.Equal(datum, File.GetLastWriteTime(a));
				Assert.Equal(datum.ToString(), Feld<ListView>(form, "listView").Items.Cast<ListViewItem>().First(i => i.Text == "a.txt").SubItems[2].Text);
				// The test expects r.txt, which is read-only, to keep its time and to be logged as
				// an attribute lock.
				Assert.Equal(vorher, File.GetLastWriteTime(r));
				Assert.Contains("Attributsperre: " + r + "\r\n", protokoll);
				Modal(() => Feld<Button>(form, "btnAktuellesDatum").PerformClick(), ok);
				// The second run uses the current time, so only a one-minute window can be
				// checked.
				Assert.InRange(File.GetLastWriteTime(a), DateTime.Now.AddMinutes(-1), DateTime.Now);
			}
		}

		static readonly DateTime Datum = new DateTime(2002, 3, 4, 5, 6, 7);

		[Fact]
		public void VerzeichnisdatumUndUnterverzeichnisseNurMitOption()
		{
			string dir = Ordner(), sub = Path.Combine(dir, "sub"), b = Path.Combine(sub, "b.txt");
			// With both folder options false, only files directly in dir change: the folder itself
			// and sub/b.txt keep their times.
			new DateiDatum(Datum).ChangeDirectoryDateTime(dir, false, false, false);
			Assert.NotEqual(Datum, Directory.GetLastWriteTime(dir));
			Assert.NotEqual(Datum, File.GetLastWriteTime(b));
			Assert.Equal(Datum, File.GetLastWriteTime(Path.Combine(dir, "a.txt")));
			// With both options true, dir, sub, sub/deep and sub/b.txt all get the new time.
			new DateiDatum(Datum).ChangeDirectoryDateTime(dir, true, true, false);
			Assert.Equal(Datum, Directory.GetLastWriteTime(dir));
			Assert.Equal(Datum, Directory.GetLastWriteTime(sub));
			Assert.Equal(Datum, Directory.GetLastWriteTime(Path.Combine(sub, "deep")));
			Assert.Equal(Datum, File.GetLastWriteTime(b));
		}

		[Fact]
		public void SchreibgeschuetzteUndVersteckteDateien()
		{
			string dir = Ordner(), r = Path.Combine(dir, "r.txt"), h = Path.Combine(dir, ".h");
			var dd = new DateiDatum(Datum);
			// With bReadOnly false, r.txt and the hidden .h are both skipped and logged.
			dd.ChangeDirectoryDateTime(dir, false, false, false);
			Assert.NotEqual(Datum, File.GetLastWriteTime(r));
			Assert.Contains("Attributsperre: " + r + "\r\n", dd.Fehler);
			Assert.Contains("Attributsperre: " + h + "\r\n", dd.Fehler);
			dd = new DateiDatum(Datum);
			// With bReadOnly true, r.txt changes and is read-only again afterwards; .h stays
			// locked and is the only log entry, so Fehler equals exactly that line.
			dd.ChangeDirectoryDateTime(dir, false, false, true);
			Assert.Equal(Datum, File.GetLastWriteTime(r));
			Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(r) & FileAttributes.ReadOnly);
			Assert.NotEqual(Datum, File.GetLastWriteTime(h));
			Assert.Equal("Attributsperre: " + h + "\r\n", dd.Fehler);
		}
	}
}
