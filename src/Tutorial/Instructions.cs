/*
 * Tutorial controller, kept as a singleton across scenes. Instruction requests arrive through the
 * Key setter, either directly or via InstructionListener events named Instruction_ followed by a
 * number. If no instruction is showing, the key switches to ShowInstructionsState; otherwise it is
 * added to keyQ, which IdleInstructionsState replays. isNewKey marks unread instructions and is
 * filled by InitInstructionsState on Start.
 */
using System;
using System.Collections.Generic;
using Garsara.Common;
using TMPro;
using UnityEngine;

namespace Garsara.Tutorial {
	public class Instructions : MonoController, ISingleton<Instructions>, ITextField<TextMeshProUGUI> {
		public static Instructions instance;

		public InstructionObject[] instructions;
		public GameObject popup;
		/// <summary>
		/// One flag per entry in instructions; true means the instruction has not yet been read.
		/// </summary>
		[HideInInspector] public bool[] isNewKey;

		[SerializeField] protected bool resetTips = false;
		/// <summary>
		/// Gates the Key setter: it is cleared when an instruction is shown and set again by
		/// IdleInstructionsState.
		/// </summary>
		[HideInInspector] public bool isInstructionReady = true;
		[HideInInspector] public List<int> keyQ = new List<int>();

		/// <summary>
		/// Stays -1 until the first instruction is requested.
		/// </summary>
		int key = -1;

		public int Key {
			get { return key; }
			set {
				if (isInstructionReady) {
					isInstructionReady = false;
					key = value;
					ChangeState<ShowInstructionsState>();
				}
				else {
					keyQ.Add(value);
					Debug.Log(string.Format("Added instruction #{0} to queue", value));
				}
			}
		}

		TextMeshProUGUI field;
		public TextMeshProUGUI Field {
			get {
				if (field == null) {
					// Found by scene object name on first use and then cached.
					field = GameObject.Find("InstructionsText").GetComponent<TextMeshProUGUI>();
				}
				return field;
			}
			set {
				field = value;
			}
		}

		void Awake() {
			InitInstance();
			if (popup == null)
				Debug.LogWarning("Popup link missing on Instructions object");
			else
				popup.SetActive(true);

			// Runs in Awake, before InitInstructionsState reads the save in Start, so every tip
			// reads as new on this run.
			if (resetTips)
				PlayerPrefs.DeleteKey("InstructionKeys");
		}

		void Start() {
			ChangeState<InitInstructionsState>();
		}

		public void Close() {
			ChangeState<IdleInstructionsState>();
		}

		public void InitInstance() {
			//Ensures there's only one of these objects
			if (instance == null) {
				instance = this;
				// Keeps the tutorial and its queue alive across scene loads; any later copy
				// destroys its whole GameObject.
				DontDestroyOnLoad(this);
			} else {
				DestroySelf();
			}
		}

		public void DestroySelf() {
			Destroy(gameObject);
		}

		public void UpdateText(string text) {
			Field.text = text;
		}

		public void InstructionListener(string gameEvent) {
			if (gameEvent.StartsWith ("Instruction_")) {
				// 12 is the length of the Instruction_ prefix; for example, Instruction_7 leaves
				// "7" and requests key 7.
				gameEvent = gameEvent.Remove (0, 12);
				int key = -1;
				try {
					// A non-numeric suffix makes Convert throw; the catch logs the error and drops
					// the event.
					key = Convert.ToInt32(gameEvent);
				}
				catch {
					Debug.LogError("Invalid Instruction event");
					return;
				}
				
				Key = key;
			}
		}
	}
}
