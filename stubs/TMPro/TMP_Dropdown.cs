// Stand-in for TextMesh Pro's dropdown: holds options and value; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro {
    public class TMP_Dropdown : Selectable {
        public class OptionData {
            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        int m_Value;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        // Clamped to the options; listeners hear only a change.
        public int value {
            get => m_Value;
            set {
                if (options.Count == 0) return;
                int v = System.Math.Clamp(value, 0, options.Count - 1);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }

        public void ClearOptions() {
            options.Clear();
            m_Value = 0;
        }

        public void AddOptions(List<string> options) {
            foreach (string s in options) this.options.Add(new OptionData { text = s });
        }
    }
}
