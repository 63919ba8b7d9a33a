using UnityEngine;

// Abstract Base Class for Mono TextFields
// A generic class that offers controls for the most basic types of Unity text fields.


namespace Garsara.Common
{
  public abstract class MonoTextField<T> : MonoBehaviour
  {
    [HideInInspector] public T Field;

    [HideInInspector] public bool ClearOnFade = false;


    [HideInInspector] public string CachedPreviousText;
    public bool IsEmpty
    {  get { return Field == null || CurrentText == Default || string.IsNullOrEmpty(CurrentText); } }
    public string CurrentText
    { get { return (Field == null) ? null : GetText(); } }

    [HideInInspector] public string Default;

    protected string GetText() {
      if (Field is UnityEngine.UI.Text text) return text.text;
      if (Field is TMPro.TMP_Text tmp) return tmp.text;
      return Field.ToString();
    }

    protected string Backup;

    /// <summary>
    /// SumFPSCounter declares no Awake, so Unity runs this one and fills Field.
    /// </summary>
    protected virtual void Awake()
    {
      // Backup is captured before CheckForField assigns Field; ClearText restores this value.
      Backup = (Default != null) ? Default : CurrentText;
      CheckForField();
      if (IsEmpty) Debug.LogError("MonoTextField is bare: " + this.name);
    }

    public abstract void UpdateText(string text);
    public virtual void ClearText() {
      UpdateText(Backup);
    }

    public void ToggleText() {
      // Alternates between the cached text and Backup; an empty field also restores the cache.
      if (IsEmpty || CurrentText == Backup) {
        UpdateText(CachedPreviousText);
      }
      else {
        CachedPreviousText = CurrentText;
        ClearText();
      }
    }

    /// <summary>
    /// Re-assign the current text field to the field that we find on or under this game object
    /// </summary>
    public void CheckForField() {
      Field = GetComponentInChildren<T>();
    }
  }
}
