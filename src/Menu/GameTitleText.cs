/*
 * Fills a legacy UI Text with GameData's game title one frame after Start.
 */
using System.Collections;
using System.Collections.Generic;
using Garsara.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Garsara.Menu
{
    public class GameTitleText : MonoTextField<Text>
    {
        void Start()
        {
            StartCoroutine(this.SetField());
        }

        IEnumerator SetField()
        {
            // Waiting a frame lets the Start calls of that first frame run before the title is
            // read.
            yield return null;

            this.UpdateText(GameData.instance.GameTitle);

            yield break;
        }

        public override void UpdateText(string text)
        {
            this.Field.text = text;
        }
    }
}
