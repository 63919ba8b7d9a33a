/*
 * Shows the entry fee for the current tournament difficulty when SetAmount is called, so a fee of
 * 1250 reads "Pay $1,250"; nothing else updates it.
 */
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu
{
    public class EntryFeeText : MonoTextField<TextMeshProUGUI>
    {
        public void SetAmount()
        {
            TournamentData td = TournamentData.instance;

            float fee = td.GetEntryFee(td.Difficulty);

            UpdateText("Pay " + fee.ToString("$#,##0"));
        }

        public override void UpdateText(string text)
        {
            Field.text = text;
        }
    }
}
