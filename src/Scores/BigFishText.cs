/*
 * Shows the heaviest fish in the livewell once, at Start, to two decimals with a lbs suffix, or
 * 0.00 lbs when the livewell is empty.
 */
using Garsara.Common;
using TMPro;
using UnityEngine;

namespace Garsara.Scores
{
    public class BigFishText : MonoTextField<TextMeshProUGUI>
    {

        void Start()
        {
            float fish = ScoreData.instance.GetLargestFish ();
            UpdateText(fish.ToString ("0.00") + " lbs");
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
