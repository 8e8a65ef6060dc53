/*
 * Checks that the help menu item starts the viewer named by MONO_HELP_VIEWER with DaDaLi.chm,
 * using a shell script that writes its folder and argument into a file.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using static DaDaLi.Tests.Hilfen;

namespace DaDaLi.Tests
{
	public class HilfeTests
	{
		[Fact]
		public void HilfeStartetBetrachterMitHilfedatei()
		{
			// The viewer that Mono starts: a script that notes its folder and argument.
			string dir = Ordner(), skript = Path.Combine(dir, "viewer"), aufruf = Path.Combine(dir, "aufruf");
			File.WriteAllText(skript, "#!/bin/sh\necho \"$PWD/$1\" > " + aufruf + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + skript).WaitForExit();
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", skript);
			using (var form = Start())
			{
				Rufe(form, "mnuHilfeHilfe_Click", null, EventArgs.Empty);
				// The viewer runs as its own process, so the test polls for its note for up to 100
				// × 100 ms = 10 s; if the note never appears, ReadAllText fails.
				for (int i = 0; i < 100 && !File.Exists(aufruf); i++)
					Thread.Sleep(100);
				string datei = File.ReadAllText(aufruf).Trim();
				Assert.Equal("DaDaLi.chm", Path.GetFileName(datei));
				Assert.True(File.Exists(datei));
			}
		}
	}
}
