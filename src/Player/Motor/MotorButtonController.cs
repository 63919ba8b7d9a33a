/*
 * Colours one motor speed button: each incoming motor button name is mapped to a speed, and the
 * button turns onColor if that is its own speed or offColor otherwise. Names it does not know
 * leave the colour untouched, and on Regional difficulty the button is also made non-interactive.
 */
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
			// The Image is cached once because UpdateColor runs on every button event.
			this.image = GetComponent<Image> ();

			// Regional difficulty disables manual motor control; this needs a Button on the same
			// object.
			if (TournamentData.instance.Difficulty == Difficulty.Regional)
			{
				this.GetComponent<Button> ().interactable = false;
			}
		}

        /// <summary>
        /// If every speed button receives "MotorSpeedTwo", the one whose buttonSpeed is Two lights
        /// up and the rest switch to offColor, so the row shows one selection.
        /// </summary>
        public void MotorButtonListener(string buttonName)
        {
            Speed chosenSpeed;

            switch (buttonName)
            {
                case "MotorStop":
                    chosenSpeed = Speed.Off;
                    break;
                case "MotorReverse":
                    chosenSpeed = Speed.Reverse;
                    break;
                case "MotorSpeedOne":
                    chosenSpeed = Speed.One;
                    break;
                case "MotorSpeedTwo":
                    chosenSpeed = Speed.Two;
                    break;
                case "MotorSpeedThree":
                    chosenSpeed = Speed.Three;
                    break;
                default:
                    return;
            }

            bool isOn = (chosenSpeed == this.buttonSpeed);

            this.UpdateColor (isOn);
        }

        void UpdateColor(bool isOn)
        {
            this.image.color = (isOn) ? this.onColor : this.offColor;
        }
    }
}
