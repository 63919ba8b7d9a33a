/*
 * Shows the stored high score to two decimals once, at Start, and leaves the text unchanged if
 * ScoreData has not marked it loaded.
 */
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Scores
{
    public class HighScoreText : MonoTextField<Text>
    {
        void Start()
        {
            if (ScoreData.instance.HighScoreLoaded)
            {
                UpdateText(ScoreData.instance.MyHighScore.ToString("0.00"));
            }
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
