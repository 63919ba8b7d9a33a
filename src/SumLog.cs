/*
 * Static log store backed by a CircularPool. Init must run before Add, GetRange or Dump, and it
 * replaces any earlier pool with an empty one. Write saves Dump's text to sumConsoleLog.txt under
 * persistentDataPath and reports an IOException through Debug.LogError.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

namespace Garsara
{
  public class SumLog
  {
		public static CircularPool<SumLogEntry> entries;

    private SumLog() {}

    public static void Init(int maxSize)
    {
      entries = new CircularPool<SumLogEntry>(maxSize);
    }

    public static void Add(string text, LogType type)
    {
      entries.Add(new SumLogEntry(text, type));
    }

    public static List<SumLogEntry> GetRange(int start, int results)
    {
      return entries.GetRange(start, results);
    }

    public static void Write()
    {
      string p = Application.persistentDataPath + "/sumConsoleLog.txt";
      try {
        // Only IOException is caught; the success message is logged only when the write completes.
        File.WriteAllText(p, Dump());
      }catch(IOException e) {
        if(e.Message != null) {
          Debug.LogError("Error saving log: " + e.Message + "\n* Please ensure you have write access on this device.");
        }
        return;
      }
      
      Debug.Log("Data saved to " + p);
    }

    public static string Dump()
    {
      string s = string.Empty;
      foreach(SumLogEntry e in entries.Reverse())
      {
        // Iterates newest first and prepends each entry, so the text ends up oldest first, one >
        // line per entry.
        s = "> " + e.text + "\n" + s;
      }
      return s;
    }
  }

  public class SumLogEntry
  {
    public string text;
    public LogType type;

    public SumLogEntry(string text, LogType type)
    {
      this.text = text;
      this.type = type;
    }
  }
}
