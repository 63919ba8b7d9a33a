/*
 * Drives the player's boat along its local x axis. A motor button name sets a target speed taken
 * from the active trolling motor values, and each frame the shared current speed ramps toward that
 * target at the motor's acceleration before the transform moves. The resulting x is published to
 * EnvironmentData.playerX.
 */
using UnityEngine;
using Garsara.Common;
using Garsara.Items;
using Garsara.Audio;
using Garsara.LevelBuilder;

/// <summary>
/// Garsara player motor.
/// </summary>
namespace Garsara.Player.Motor
{
    /// <summary>
    /// A controller that moves the motor around
    /// </summary>
	public class MotorController : MonoBehaviour
	{
		/// <summary>The current speed</summary>
		public Speed speed;
        /// <summary>
        /// Because this field is static, the speed is shared by every MotorController and outlives
        /// any single instance.
        /// </summary>
        public static float currentSpeed = 0;

		private float targetSpeed;
		public float speedIncrement = 0.5f;
		public float acceleration = 0.5f;

		/// <summary>
		/// Check if there is a speed
		/// </summary>
		void Update()
		{
			// Movement is skipped only when the boat is stopped and meant to stay stopped; a boat
			// still slowing toward zero keeps moving until it gets there.
			if (currentSpeed != 0 || targetSpeed != 0)
			{
                this.Move();
			}
		}

		/// <summary>
		/// Called when the motor button is clicked.
		/// </summary>
		/// <param name="buttonName">new speed</param>
        public void MotorListener(string buttonName)
        {
            Speed newSpeed;

            switch (buttonName)
            {
                case "MotorStop":
                    // Stopping always calls SetMotor with false, while the speed cases call it
                    // with true only when the previous speed was Off, so it is called once per
                    // start and not on every speed change.
                    MonoSingleton<AudioController>.instance.SetMotor (false, true);
                    newSpeed = Speed.Off;
                    this.targetSpeed = 0;
                break;
                case "MotorReverse":
                    if (this.speed == Speed.Off)
                    {
                        MonoSingleton<AudioController>.instance.SetMotor (true, true);
                    }
                    newSpeed = Speed.Reverse;
                    this.targetSpeed = MonoSingleton<PlayerItemMgr>.instance.TrollSpeedRev;
                break;
                case "MotorSpeedOne":
                    if (this.speed == Speed.Off)
                    {
                        MonoSingleton<AudioController>.instance.SetMotor (true, true);
                    }
                    newSpeed = Speed.One;
                    this.targetSpeed = MonoSingleton<PlayerItemMgr>.instance.TrollSpeed1;
                break;
                case "MotorSpeedTwo":
                    if (this.speed == Speed.Off)
                    {
                        MonoSingleton<AudioController>.instance.SetMotor (true, true);
                    }
                    newSpeed = Speed.Two;
                    this.targetSpeed = MonoSingleton<PlayerItemMgr>.instance.TrollSpeed2;
                break;
                case "MotorSpeedThree":
                    if (this.speed == Speed.Off)
                    {
                        MonoSingleton<AudioController>.instance.SetMotor (true, true);
                    }
                    // Speed Three goes one speedIncrement past speed two.
                    newSpeed = Speed.Three;
                    // For example, with TrollSpeed2 at 1.2 and speedIncrement at 0.5, the target
                    // is 1.7.
                    this.targetSpeed = MonoSingleton<PlayerItemMgr>.instance.TrollSpeed2 + this.speedIncrement;
                break;
                default:
                    return;
            }

			// Acceleration is reloaded from the active motor on each recognised button, so the
			// inspector value only applies before the first press.
			this.acceleration = MonoSingleton<PlayerItemMgr>.instance.TrollAcceleration;
			this.speed = newSpeed;
        }

        private void Move()
        {
			// For example, an acceleration of 0.3 with a 0.02 s frame changes the speed by 0.006
			// per frame, so slowing from 0.6 to 0 takes about 2 seconds.
			if(currentSpeed != this.targetSpeed)
			{
				// Accelerate
				float step = this.acceleration * Time.deltaTime;
				
				if(this.targetSpeed < currentSpeed)
				{
					step *= -1f;

					currentSpeed += step;

					// Clamping stops the ramp from overshooting the target on the last frame.
					if(currentSpeed < this.targetSpeed)
					{
						currentSpeed = this.targetSpeed;
					}
				}
				else
				{
					currentSpeed += step;
					
					if(currentSpeed > this.targetSpeed)
					{
						currentSpeed = this.targetSpeed;
					}
				}
			}

            // Once the ramp ends, the boat keeps moving at the target speed, covering speed times
            // frame time each frame.
            float distance = currentSpeed * Time.deltaTime;

            Vector3 pos = transform.localPosition;
            pos.x += distance;

            transform.localPosition = pos;

            EnvironmentData.playerX = pos.x;
        }
	}
}
