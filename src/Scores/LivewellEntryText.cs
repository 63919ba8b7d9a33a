/*
 * Shows one livewell weight, chosen by position, to two decimals and refreshes it on every
 * scoresUpdatedEvent while enabled. OnEnable subscribes and refreshes at once, so the text is
 * current as soon as it is shown.
 */
using System.Collections.Generic;
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Scores
{
    public class LivewellEntryText : MonoTextField<Text>, IEventListener
    {
        public int position;

        void OnEnable()
        {
            AddListeners();
            OnEvent();
        }

        void OnDisable()
        {
            RemoveListeners();
        }

        void OnEvent()
        {
            List<float> livewell = ScoreData.instance.livewell;
            // A position past the end shows 0.00. Entries keep insertion order, so when a full
            // livewell drops its lightest fish, each later entry moves down one slot.
            if (livewell.Count <= position)
            {
                UpdateText("0.00");
            }
            else
            {
                UpdateText(livewell[position].ToString("0.00"));
            }
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }

        public void AddListeners()
        {
            ScoresController.scoresUpdatedEvent += OnEvent;
        }

        public void RemoveListeners()
        {
            ScoresController.scoresUpdatedEvent -= OnEvent;
        }
    }
}
