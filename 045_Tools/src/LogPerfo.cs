/*
 * Collects timing and memory data for nested, Id-keyed code sections and writes them out as a
 * tab-separated report. LogUCEntry creates a Sequence whose stopwatch starts at once, with its
 * depth set to the number of sections open at that moment. LogUCExit stops a section by Id and
 * removes it from the open set. InitializeLog must run first to load the output path and level
 * limit and to create the shared collections; DisposeLog then writes the header and every recorded
 * sequence in start order. Each public LogPerfo entry point is Conditional, so its calls disappear
 * unless the calling code is compiled with LOGPERFO defined.
 */
namespace Tools {
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Xml;
  using System.Collections.Generic;
  using CommonTools.Application;

  /// <summary>
  /// One timed section; its public fields are filled partly by the constructor and partly by
  /// StopSequence, then read only by the report writers.
  /// </summary>
  public class Sequence
  {
    public string Id;
    public State state;
    public string name;
    public int startTime;
    public int stopTime;
    public double duration;
    public double RAMComsuption;
    public ushort level;
    public ushort deep;
    public string remarks;
    public DateTime time;
    private Stopwatch sw;
    public Sequence(string Id, string name, ushort level, string remark, ushort deep)
    {
      this.Id = Id;
      this.name = name;
      this.level = level;
      this.deep = deep;
      this.sw = Stopwatch.StartNew();
      this.state = State.Start;
      this.remarks = remark;
      // Wall-clock start time; the report prints its seconds (and milliseconds) as the last
      // column.
      this.time = DateTime.Now;
    }
    /// <summary>
    /// Duration is whole milliseconds from the stopwatch. RAMComsuption is the process working set
    /// in bytes at stop time; the writers divide it by 1024 to print KB.
    /// </summary>
    public void StopSequence()
    {
      this.state = State.Stop;
      this.sw.Stop();
      this.duration = sw.ElapsedMilliseconds;
      this.RAMComsuption = System.Environment.WorkingSet;
    }
  }

  public static class LogPerfo
  {
    #region Private fields
    /// <summary>
    /// Keeps every accepted sequence in start order, finished or not, and is the source of the
    /// report.
    /// </summary>
    private static List<Sequence> dicoLogInProcess;
    /// <summary>
    /// Holds only the sequences still open, so its Count is the current nesting depth.
    /// </summary>
    private static Dictionary<string, Sequence> LogIdInProgress;
    private static StreamWriter writer;
    private static string filePath;
    /// <summary>
    /// Entries with a level above this are dropped; if the config value fails to parse it stays 0
    /// and only level-0 entries are kept.
    /// </summary>
    private static ushort perfoLevelSupported;
    private static string appId;
    private static ushort initRamComsuption;
    #endregion
    #region Constant 
    private const string _APP_DATA_KEY = "Data";
    private const string _DEFAULT_VENDOR_NAME = "Zallanex Electric";
    #endregion

    #region Main function
    /// <summary>
    /// Also discards any sequences recorded before, because both collections are recreated.
    /// </summary>
    [Conditional("LOGPERFO")]
    public static void InitializeLog(string dtmName)
    {
      appId = dtmName;
      // Working set at start, in KB, printed only in the report header.
      initRamComsuption = (ushort)(System.Environment.WorkingSet / 1024);

      dicoLogInProcess = new List<Sequence>();
      LogIdInProgress = new Dictionary<string, Sequence>();
      XmlDocument doc = new XmlDocument();
      // With no resolver, external resources referenced by the config file are not fetched while
      // loading.
      doc.XmlResolver = null;

      // The folder string is concatenated directly with the file name, so it needs its trailing
      // separator.
      doc.Load(string.Format("{0}logConfig.xml", ApplicationInformation.GetAppInformation(_DEFAULT_VENDOR_NAME, appId, _APP_DATA_KEY)));
      XmlNode root = doc.SelectSingleNode("Configuration");

      // Expects a Configuration root with a File element carrying path and a PerfoLevel element
      // carrying level; a missing node or attribute throws here.
      filePath = root.SelectSingleNode("File").Attributes["path"].Value;
      ushort.TryParse(root.SelectSingleNode("PerfoLevel").Attributes["level"].Value, out perfoLevelSupported);

    }
    [Conditional("LOGPERFO")]
    public static void DisposeLog()
    {
      // The null check turns a second call, or a call without InitializeLog, into a no-op.
      if (dicoLogInProcess != null)
      {
        // The header step opens the writer, so it has to come before the table is written.
        InitAndWriteHeader();
        WriteInFileNoDeep();
        dicoLogInProcess = null;
        writer.Close();
      }
    }
    [Conditional("LOGPERFO")]
    public static void LogUCEntry(string UCName, ushort level, string remarks)
    {
    }
    [Conditional("LOGPERFO")]
    public static void LogUCEntry(string UCName, ushort level)
    {
    }
    [Conditional("LOGPERFO")]
    public static void LogUCEntry(string Id, string UCName, ushort level)
    {
    }
    /// <summary>
    /// Highest number of sections ever open at once; WriteInFileDeep uses it to line up the remarks
    /// column.
    /// </summary>
    private static ushort deepMax = 0;
    [Conditional("LOGPERFO")]
    public static void LogUCEntry(string Id, string UCName, ushort level, string remarks)
    {
      lock (Id)
      {
        try
        {
          if (level <= perfoLevelSupported)
          {
            // Depth is taken before the duplicate check. Example: entering A gives depth 0,
            // entering B while A is open gives 1, and entering C after B exits gives 1 again.
            Sequence toAdd = new Sequence(Id, UCName, level, remarks, (ushort)(LogIdInProgress.Count));

            if (!LogIdInProgress.ContainsKey(Id))
            {
              dicoLogInProcess.Add(toAdd);
              LogIdInProgress.Add(Id, toAdd);
              if (deepMax < LogIdInProgress.Count) deepMax = (ushort)LogIdInProgress.Count;
            }
            else
            {
              // The new sequence is never stored, so this remark is lost and the first sequence
              // with that Id keeps running.
              toAdd.remarks = "A timer with the same Id was already launch, conflict during stop may occurs";
            }
          }
        }
        catch (Exception) { }
      }
    }
    [Conditional("LOGPERFO")]
    public static void LogUCExit(string Id)
    {
      lock (Id)
      {
        try
        {
          // Unknown or already-closed Ids are ignored; a sequence that is never exited keeps state
          // Start and is reported as never stopped.
          if (LogIdInProgress.ContainsKey(Id))
          {
            LogIdInProgress[Id].StopSequence();
            LogIdInProgress.Remove(Id);
          }
        }
        catch (Exception) { }
      }
    }
    #endregion
    #region Helpers
    #region Log in file
    private static void InitAndWriteHeader()
    {
      try
      {
        // Creates the file or overwrites it; any failure here is swallowed.
        writer = new StreamWriter(filePath);
        writer.WriteLine("----------------------------------------");
        writer.WriteLine("    ");
        writer.WriteLine("Test Performance start at :" + DateTime.Now.ToString());
        writer.WriteLine("Machine Name : " + Environment.MachineName);
        writer.WriteLine("Number of Processors : " + Environment.ProcessorCount.ToString());
        writer.WriteLine("OS Version : " + Environment.OSVersion);
        writer.WriteLine("DTM : " + appId);
        writer.WriteLine("    ");
        writer.WriteLine("Process RAM comsuption : " + initRamComsuption + " KB");
        writer.WriteLine("    ");
        writer.WriteLine("----------------------------------------");
        writer.WriteLine("    ");
      }
      catch
      { }
    }
    /// <summary>
    /// Indents each name by one tab per depth level and pads it to deepMax, so remarks fall in one
    /// column. Example: with deepMax 2, a depth-1 row gets two tabs before the name and one after.
    /// </summary>
    private static void WriteInFileDeep()
    {
      string Line = "\tFunction";

      for (ushort i = 0; i < deepMax; ++i)
        Line += "\t";

      Line += "Remarks" + "\t" + "RAM Comsuption (KB)" + "\t" + "Duration (ms)";

      writer.WriteLine(Line);

      foreach (Sequence seq in dicoLogInProcess)
      {
        string space = "\t";
        string RemarkSpace = string.Empty;
        for (ushort i = 0; i < (deepMax - seq.deep); ++i)
          RemarkSpace += "\t";
        for (ushort i = 0; i < seq.deep; ++i)
          space += "\t";

        if (seq.state == State.Stop)
        {
          writer.WriteLine(space + seq.name + RemarkSpace + seq.remarks + "\t" + (seq.RAMComsuption / 1024).ToString() + "\t" + ((ulong)seq.duration).ToString() + "\t" + seq.time.Second.ToString());
        }
        else
        {
          writer.WriteLine(space + seq.name + RemarkSpace + "Sequence started but never stopped");
        }
      }
    }
    /// <summary>
    /// Prefixes each row with its depth number and indents names with seven spaces per level,
    /// keeping a single remarks column.
    /// </summary>
    private static void WriteInFileNoDeep()
    {
      string Line = "\tFunction" + "\t";

      Line += "Remarks" + "\t" + "RAM Comsuption (KB)" + "\t" + "Duration (ms)";

      writer.WriteLine(Line);

      foreach (Sequence seq in dicoLogInProcess)
      {
        string space = "\t";
        for (ushort i = 0; i < seq.deep; ++i)
          space += "       ";//7 is used to dissociate 2 indication functions and is tab size

        if (seq.state == State.Stop)
        {
          // The final column is the start time written as seconds, a dot, then milliseconds.
          writer.WriteLine(seq.deep + space + seq.name + "\t" + seq.remarks + "\t" + (seq.RAMComsuption / 1024).ToString() + "\t" + ((ulong)seq.duration).ToString() + "\t" + seq.time.Second + "." + seq.time.Millisecond);
        }
        else
        {
          writer.WriteLine(seq.deep + space + seq.name + "\t" + "Sequence started but never stopped");
        }
      }
    }
    #endregion
    #endregion

  }
}
