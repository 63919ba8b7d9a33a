/*
 * Shows ScoreDataMgr's alertText once, at Start; Awake looks for that component on the object
 * named GlobalData, so the object must exist when this component wakes.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Scores
{
    public class RecordScoreAlertText : MonoTextField<Text>
    {
        private ScoreDataMgr data;

        protected override void Awake()
        {
            base.Awake();
            data = GameObject.Find("GlobalData").GetComponent<ScoreDataMgr>();
        }
      
        void Start()
        {
            UpdateText(data.alertText);
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
