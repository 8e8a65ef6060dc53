using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaDaLi.Tests
{
	// Helpers: the program started as Main starts it, its private parts, and answers to its modal boxes.
	static class Hilfen
	{
		const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Feld<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Alle).GetValue(o);
		}

		public static void Rufe(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, Alle).Invoke(o, args);
		}

		// Runs action; each modal form that opens meanwhile is handed to antwort, which closes it.
		public static void Modal(Action action, Action<Form> antwort)
		{
			var gesehen = new HashSet<Form>();
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						if (f.Modal && f.Visible && gesehen.Add(f))
							f.BeginInvoke(antwort, f);	// outside Tick, so that the timer goes on in a box the answer opens
				};
				timer.Start();
				action();
			}
		}

		// Form1 as Main creates it, shown; the About box of the first Paint goes to about
		// (default: the licence is accepted) and is closed with "Schliessen".
		public static Form1 Start(Action<dlgBoxAbout> about = null)
		{
			var form = new Form1();
			Modal(() =>
			{
				form.Show();
				for (int i = 0; i < 250 && Feld<bool>(form, "bProgrammStart"); i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
			}, f =>
			{
				var dlg = (dlgBoxAbout)f;
				if (about != null) about(dlg);
				else dlg.rbtnEinverstanden.Checked = true;
				((IButtonControl)dlg.AcceptButton).PerformClick();
			});
			Assert.False(Feld<bool>(form, "bProgrammStart"));
			return form;
		}

		// A new folder below the temp folder with a file, a read-only file, a hidden file and sub/deep.
		public static string Ordner()
		{
			string dir = Path.Combine(Path.GetTempPath(), "dadali" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Path.Combine(dir, "sub", "deep"));
			File.WriteAllText(Path.Combine(dir, "a.txt"), "Hallo");
			File.WriteAllText(Path.Combine(dir, "r.txt"), "fest");
			File.SetAttributes(Path.Combine(dir, "r.txt"), FileAttributes.ReadOnly);
			File.WriteAllText(Path.Combine(dir, ".h"), "");
			File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "b");
			return dir;
		}

		// Walks the tree from the drive root down to dir, expanding each node on the way.
		public static TreeNode Knoten(Form1 form, string dir)
		{
			var tree = Feld<TreeView>(form, "treeView");
			TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == Path.GetPathRoot(dir));
			foreach (string teil in dir.Substring(node.Text.Length).Split(Path.DirectorySeparatorChar))
			{
				node.Expand();
				node = node.Nodes.Cast<TreeNode>().First(n => n.Text == teil);
			}
			return node;
		}
	}
}
