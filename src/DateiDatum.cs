/*
 * Sets the creation, access and write times of a folder's files to one fixed time given at
 * construction (the current time by default), and optionally sets the folder itself and,
 * recursively, all its subfolders and their files. Files that are hidden or system, or read-only
 * when read-only files are not to be changed, are left alone and logged as "Attributsperre".
 * Setters that throw are logged as "Zugriffsfehler", and folders that fail are logged by bare
 * path. One StringBuilder, shown through Fehler, collects every entry of a whole recursive run.
 */
using System;
using System.Text;
using System.IO;

namespace DaDaLi
{
	// Klasse zum Ändern des Datums, wird für jedes zu bearbeitende Verzeichnis 
	// von DaDaLi instanzweise aufgerufen.
	// ---------------------------------------------------------------------------
	class DateiDatum
	{
		protected DateTime		m_DateiDatumZeit;
		protected StringBuilder m_strAusnahmeStack;
		private	int				nChange;
		/// <summary>
		/// Ends each log entry; the tests look for entries that end in CRLF.
		/// </summary>
		const string nZ = "\r\n";
		public string Fehler 
		{
			get { return m_strAusnahmeStack.ToString(); }
		}

		// Konstruktor
		public DateiDatum()
		{
			m_DateiDatumZeit   = DateTime.Now;   
			m_strAusnahmeStack = new StringBuilder();
		}

		// Konstruktor
		public DateiDatum(DateTime dt)
		{
			m_DateiDatumZeit   = dt;   
			m_strAusnahmeStack = new StringBuilder();
		}

		public void ChangeDirectoryDateTime(string strDirectory, bool bAVz, bool bUVz, bool bReadOnly)
			{
			DirectoryInfo dirInfo = new DirectoryInfo(strDirectory);      
			if(bAVz)
				{try 
					{
					dirInfo.CreationTime   = m_DateiDatumZeit;
					dirInfo.LastAccessTime = m_DateiDatumZeit;
					dirInfo.LastWriteTime  = m_DateiDatumZeit;   
					}
				catch
					{
					m_strAusnahmeStack.Append(dirInfo.FullName + nZ);
					}
				}
      if (bUVz)
        {
					DirectoryInfo[] arrInfo = dirInfo.GetDirectories(); 
					for (int i = 0; i < arrInfo.Length; i++)
						{
						// Subfolders always get their own times set and are always descended into,
						// whatever bAVz was at the top; they share this instance's log.
						ChangeDirectoryDateTime(arrInfo[i].FullName, true , true, bReadOnly);
						}
        }
      // Files directly in strDirectory are handled even when bUVz is false.
      FileInfo[] arrFile = dirInfo.GetFiles();
      bool bwschutz = true;
      bool bRead    = false;
      // System und Hidden Attribute überspringen
      FileAttributes flag = FileAttributes.Hidden | FileAttributes.System;
      for (int i = 0; i < arrFile.Length; i++)
      {
        bwschutz = true;
        // A read-only file is skipped when bReadOnly is false; when it is true the bit is cleared
        // for the setters and set again afterwards.
        bRead    = (arrFile[i].Attributes & FileAttributes.ReadOnly) != 0;
        // ReadOnly übernehmen?
        if(!bReadOnly)
        {
          if(bRead) 
            {bwschutz = false;}
        }
        // Hidden or system files are skipped in every case, so a read-only hidden file is logged
        // once as "Attributsperre".
        if((arrFile[i].Attributes & flag) != 0)
          {bwschutz = false;}
        if(bwschutz)
        {
          try 
          {
            // XOR clears the bit here because bRead says it is set, which lets the time setters
            // run.
            if(bRead) 
            {arrFile[i].Attributes ^= FileAttributes.ReadOnly;}
            
            arrFile[i].CreationTime   = m_DateiDatumZeit;
            arrFile[i].LastAccessTime = m_DateiDatumZeit;
            arrFile[i].LastWriteTime  = m_DateiDatumZeit;

            // Sets the read-only bit again. If a time setter throws, the catch sets it instead.
            if(bRead) 
            {arrFile[i].Attributes ^= FileAttributes.ReadOnly;}
          }
          catch
          {
            // A setter may have thrown after the bit was cleared, so OR restores it whatever its
            // state; a failure there is swallowed so the log entry is still written.
            if(bRead) 
            {try {arrFile[i].Attributes |= FileAttributes.ReadOnly;} catch {}}
            m_strAusnahmeStack.Append("Zugriffsfehler: " + arrFile[i].FullName + nZ);
          }
        }
        else
          {
            m_strAusnahmeStack.Append("Attributsperre: " + arrFile[i].FullName + nZ);
          }
      }
			nChange--;
		}
	}
}
