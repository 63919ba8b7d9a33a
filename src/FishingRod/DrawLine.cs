using UnityEngine;
using UnityEngine.Events;
using Garsara.Common;

namespace Garsara.FishingRod
{
	/// <summary>
	/// Responsible for drawing the game fishing line between
	/// the rod tip and the line fishing position.
	/// </summary>
    [RequireComponent(typeof(LineRenderer))]
	public class DrawLine : Gameplay.GameplayEventListener
	{ 
        public  GameObject startTarget;
        public  GameObject endTarget; 

        private BendController      bend;
        protected  bool             ready = false;
        // References
        protected   Gameplay.GameplayController    owner;
        protected   LineRenderer             line;
        protected   Items.LinePlayerItem     linePlayerItem;

        public bool Ready 
        {
            get {return ready; }
            // Disabling the renderer together with the flag keeps the last drawn line from staying
            // visible once drawing stops.
            set { line.enabled = value;  ready = value; }
        }

        void Awake()
        {

            line = GetComponent<LineRenderer>();
            owner = GameObject.FindGameObjectWithTag("GameController").GetComponent<Gameplay.GameplayController>();
            // Both tagged objects must exist when Awake runs, or later calls fail with a null
            // reference.
            bend = GameObject.FindGameObjectWithTag("Rod Controller").GetComponent<BendController>();

        }

        // The rod reset at the start of each outing readies the line.
        protected override void OnEvent(string e)
        {
            if (e == "resetRod")
                Ready = true;
        }

        void Update()
        {
            if (Ready)
                Draw();
        }

        // Draws the fishing line from the start target to the end target
        protected void Draw()
        {
            // Read every frame so a newly equipped line changes colour and width at once.
            linePlayerItem = Items.PlayerItemMgr.instance.activeLine;

            Vector3 startPos = startTarget.transform.position;

            // While the line is in use and the rod is bending,
            // the start of the line follows the predicted rod tip position
            if (owner.CurrentState as Gameplay.CastGameplayState != null ||
                owner.CurrentState as Gameplay.RetrieveGameplayState != null ||
                owner.CurrentState as Gameplay.StrikeGameplayState != null ||
                owner.CurrentState as Gameplay.HooksetGameplayState != null ||
                owner.CurrentState as Gameplay.FightGameplayState != null)
            {
                // Sets the position of the end of the rod to the
                // predicted position based on boat speed
                if (bend.doBend)
                {
                    // Only x moves ahead, by one frame of boat travel: speed 5 and deltaTime 0.02
                    // give +0.1 units.
                    startPos.x = PredictedX();
                }
            }
            
            // Update the color of the line from the line item properties
            line.colorGradient = linePlayerItem.lineColor;
            line.endWidth = line.startWidth = linePlayerItem.lineWidth;
            // Index 0 is the rod end and index 1 the lure, so the LineRenderer needs at least two
            // positions.
            line.SetPosition(0, startPos);
            line.SetPosition(1, endTarget.transform.position);
        }

        private float PredictedX()
        {
            
                return startTarget.transform.position.x + Player.Motor.MotorController.currentSpeed * Time.deltaTime;
        }
    }
}
