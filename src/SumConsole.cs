/*
 * Keeps a single debug console alive across scenes, stores every Unity log message in SumLog, and
 * shows the newest ones in a fixed pool of reused UI text objects. Awake rejects duplicates and
 * sizes SumLog. Start then builds the pool, sets the initial visibility and configures the FPS
 * counter. Capacities and FPS thresholds come from tables indexed by performance level 1 to 5, and
 * level 6 selects the custom fields instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Garsara
{
  public class SumConsole : MonoBehaviour
  {
    #region Private Vars

    private SumConsoleEntry[] pool;
    /// <summary>
    /// Indexed by performance-1, so only 1 to 5 are valid here. Level 3 gives 200 stored entries
    /// and 35 console lines.
    /// </summary>
    private int[] logCounts = {25, 100, 200, 500, 1000};
    private int[] conCounts = {10, 25, 35, 50, 100};

    #endregion

    public bool startsActive = false;

    #region Public Vars
    public GameObject prefab = null;

    public GameObject fpsObject = null;
    public GameObject consoleObject = null;
    public GameObject contentObject = null;
    public GameObject saveButton = null;
    public GameObject fpsText = null;

    public bool alwaysShowFPS = true;

    // Performance options are adjustable outside UnityEditor
    public int performance = 3;

    // The following "custom" values are only used when performance == 6
    public int customLogLength = 500;
    public int customConsoleLength = 25;
    public float customHighRate = 40;
    public float customLowRate = 20;
    public float customUpdateRate = 2;
    
    #endregion

    private SumFPSCounter fpsCounter;

    /// <summary>
    /// Level 3 gives 2 FPS updates per second, green at 45 or more and red at 30 or less.
    /// </summary>
    private int[] fpsUpdateRates = {1, 2, 2, 4, 10};
    private int[] fpsHighRates = {20, 35, 45, 55, 90};
    private int[] fpsLowRates = {12, 25, 30, 40, 60};

    private bool consoleActive = false;
    /// <summary>
    /// Pool slot written next; it wraps to 0, so the oldest visible line is reused.
    /// </summary>
    private int nextEntry = 0;

    #region Properties

    public int MaxConsoleLength
    {
      get {
        if(performance == 6) {
          return customConsoleLength;
        }
        return conCounts[performance - 1];
      }
    }

    public int MaxLogLength
    {
      get {
        if(performance == 6) {
          return customLogLength;
        }
        return logCounts[performance - 1];
      }
    }

    public float FpsUpdateRate
    {
      get {
        if(performance == 6) {
          return customUpdateRate;
        }
        return fpsUpdateRates[performance - 1];
      }
    }

		public float FpsHighRate
		{
			get {
				if(performance == 6) {
					return customHighRate;
				}
				return fpsHighRates[performance - 1];
			}
		}

		public float FpsLowRate
		{
			get {
				if(performance == 6) {
					return customLowRate;
				}
				return fpsLowRates[performance - 1];
			}
		}

    #endregion



    #region Unity Event Functions

    protected void Awake()
    {
			GameObject[] consoleObjs = GameObject.FindGameObjectsWithTag("SumConsole");

      // If exactly one object is tagged SumConsole, this component's parent is kept across scene
      // loads; any other count destroys the parent.
      if(consoleObjs.Length == 1)
      {
        DontDestroyOnLoad(transform.parent);
      }
      else
      {
        DestroySelf();
      }

  	  // Runs before OnEnable subscribes the callback, so SumLog has a pool when the first message
  	  // arrives.
  	  SumLog.Init(MaxLogLength);
      fpsCounter = fpsText.GetComponent<SumFPSCounter>();
    }

    private void DestroySelf()
    {
			Debug.Log("**** Kill");
			Destroy(transform.parent.gameObject);
		}
			
      	

    private void Start ()
		{
      // The pool must exist before ToggleConsole, which may call LoadConsole and write into it.
      CreatePool();

			// Set to the opposite so that the toggle flips it to startsActive and applies matching
			// visibility. Until this point it is false, which keeps Log from writing to the
			// unbuilt pool.
			consoleActive = !startsActive;
			ToggleConsole();



      FpsSettings();
		}

    private void OnEnable()
    {
      Application.logMessageReceived += Log;
    }

    private void OnDisable()
    {
      Application.logMessageReceived -= Log;
    }

    #endregion










    #region Log Callback

    public void Log(string log, string stackTrace, LogType type)
    {
      SumLog.Add(log, type);
      // For non-Log types, the stack trace is also stored as its own SumLog entry, prefixed with
      // ^.
      if(type != LogType.Log)
        SumLog.Add("^ " + stackTrace, type);
      if(consoleActive)
        AddEntryToConsole(log, stackTrace, type);
    }

    #endregion

    // pre-allocate a pool of UI objects to write in to
    private void CreatePool()
    {
      // Sized once from MaxConsoleLength; a later change to performance does not resize it.
      pool = new SumConsoleEntry[MaxConsoleLength];

      for(int i = 0; i < MaxConsoleLength; i++)
      {
        GameObject obj = GameObject.Instantiate(prefab);
        pool[i] = new SumConsoleEntry(obj, LogType.Log);

        obj.transform.SetParent(contentObject.transform);
        obj.SetActive(false);
        obj.transform.localScale = new Vector3(1, 1, 1);
      }
    }

    private void LoadConsole()
    {
      DeactivatePool();

      if(SumLog.entries.Count == 0)
        return;
      
      // Takes the newest entries that fit. With 200 stored and 35 lines, offset is 165 and results
      // is 35; with 10 stored, offset is 0 and results is 10.
      int offset = Mathf.Max((SumLog.entries.Count - MaxConsoleLength), 0);
      int results = Mathf.Min(SumLog.entries.Count, MaxConsoleLength);

      foreach(SumLogEntry e in SumLog.GetRange(offset, results))
      {
        // Stored stack traces replay as separate ^ entries, so no trace is passed here.
        AddEntryToConsole(e.text, string.Empty, e.type);
      }
    }

    private void DeactivatePool()
    {
      if(pool == null)
        return;

      foreach(SumConsoleEntry e in pool)
      {
        e.obj.SetActive(false);
      }
    }

    #region Log

    private void AddEntryToConsole(string log, string stackTrace, LogType type)
    {
      GameObject txt = pool[nextEntry].obj;

      string formatted = FormatLog(log, stackTrace, type);
			txt.GetComponent<Text>().text = formatted;


      // Moving the reused object to the end keeps the display order matching the write order.
      txt.transform.SetAsLastSibling();

      if(txt.transform.parent.gameObject.activeSelf)
        txt.SetActive(true);

      nextEntry++;
      if(nextEntry >= MaxConsoleLength)
        nextEntry = 0;
    }

    // builds new log text based on severity -- this is where colors are added and standard format applied
    private string FormatLog(string log, string stackTrace, LogType type)
    {
      string newLog = string.Empty;

      // Plain logs get no color, warnings are magenta and other types are red. An error with a
      // non-empty trace gets a second >^ line inside the color; warnings never show their trace.
      if(type == LogType.Log)
        return "> " + log;
      else if(type == LogType.Warning)
        newLog = "<color=magenta>";
      else
        newLog = "<color=red>";

      newLog += "> " + log;

      if(type == LogType.Warning)
        newLog += "</color>";
      else if(stackTrace == string.Empty)
        newLog += "</color>";
      else
        newLog += "\n>^ " + stackTrace + "</color>";

      return newLog;
    }

    #endregion

    private void FpsSettings()
    {
      fpsCounter.highRate = FpsHighRate;
      fpsCounter.lowRate = FpsLowRate;
      fpsCounter.updateRate = FpsUpdateRate;
    }

    #region Event Handlers

    public void ToggleConsole()
    {
      consoleActive = consoleActive ? false : true;

      if(!alwaysShowFPS)
        fpsObject.SetActive(consoleActive);

      if(consoleActive)
        LoadConsole();

      consoleObject.SetActive(consoleActive);
      saveButton.SetActive(consoleActive);
    }

    public void SaveLog()
    {
      SumLog.Write();
    }

    #endregion
  }

  class SumConsoleEntry
  {
    public GameObject obj;
    public LogType type;

    public SumConsoleEntry(GameObject obj, LogType type = LogType.Log)
    {
      this.obj = obj;
      this.type = type;
    }
  }
}
