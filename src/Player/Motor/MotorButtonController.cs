using UnityEngine;
using UnityEngine.UI;
using DoozyUI;
using Garsara.Items;
using Garsara.Gameplay;

namespace Garsara.Player.Motor
{
    [RequireComponent(typeof (Image))]
    public class MotorButtonController : MonoBehaviour
    {
        public Speed buttonSpeed;
        public Color offColor;
        public Color onColor;

        private Image image;

        void Awake()
		{
			this.image = GetComponent<Image> ();

			// Regional difficulty disables manual motor control; this needs a Button on the same
			// object.
			if (TournamentData.instance.Difficulty == Difficulty.Regional)
			{
				this.GetComponent<Button> ().interactable = false;
			}
		}

        public void MotorButtonListener(string buttonName)
        {
            // The local variable hides the field; the comparison below uses this.buttonSpeed.
            Speed buttonSpeed;

            switch (buttonName)
            {
                case "MotorStop":
                    buttonSpeed = Speed.Off;
                    break;
                case "MotorReverse":
                    buttonSpeed = Speed.Reverse;
                    break;
                case "MotorSpeedOne":
                    buttonSpeed = Speed.One;
                    break;
                case "MotorSpeedTwo":
                    buttonSpeed = Speed.Two;
                    break;
                case "MotorSpeedThree":
                    buttonSpeed = Speed.Three;
                    break;
                // Unknown names leave the colour unchanged.
                default:
                    return;
            }

            // Every motor button hears the same event and lights up only if it matches the speed
            // chosen, so exactly one shows as on.
            bool isOn = (buttonSpeed == this.buttonSpeed);

            this.UpdateColor (isOn);
        }

        void UpdateColor(bool isOn)
        {
            this.image.color = (isOn) ? this.onColor : this.offColor;
        }
    }
}
