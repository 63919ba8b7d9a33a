/*
 * Counts frames and elapsed time, and after more than 1/updateRate seconds sets fps to frames per
 * second. The text is colored green, yellow or red against highRate and lowRate and shows one
 * decimal.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class SumFPSCounter : Garsara.Common.MonoTextField<Text>
{
  private float frameCount = 0;
  private float dt = 0;
  private float fps = 0;

  [HideInInspector] public float highRate = 40;
  [HideInInspector] public float lowRate = 20;
  [HideInInspector] public float updateRate = 4;

  #region Unity Event Functions

  // Update is called once per frame
  void Update ()
  {
    CalcFPS();
    SetColor();

    UpdateText(fps.ToString("0.0"));
  }

  private void CalcFPS()
  {
    frameCount++;
    dt += Time.deltaTime;
    if (dt > 1.0f / updateRate)
    {
      fps = frameCount / dt;
      frameCount = 0;
      // Subtracting the interval carries leftover time forward. At updateRate 4, 16 frames over
      // 0.27 s give 59.3 fps and leave dt at 0.02.
      dt -= 1.0f/updateRate;
    }
  }

  private void SetColor()
  {
    if(fps >= highRate)
      Field.color = Color.green;
    else if(fps <= lowRate)
      Field.color = Color.red;
    else
      Field.color = Color.yellow;
  }

  #endregion

  #region Text updating

  public override void UpdateText(string text)
  {
    Field.text = text;
  }

  #endregion
}
