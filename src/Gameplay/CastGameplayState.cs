using Garsara.Items;
using UnityEngine;

namespace Garsara.Gameplay {

    /// <summary>
    /// Each cast lands within the rod's accuracy range of where castTarget started, on x and z.
    /// Lure flies to it and enters retrieve on arrival.
    /// </summary>
    public class CastGameplayState : GameplayState {
        private Vector3 targetStart;

        protected override void Awake() {
            base.Awake();
            targetStart = owner.castTarget.localPosition;
        }

        public override void Enter() {
            base.Enter();
            float range = PlayerItemMgr.instance.CastAccuracyRange;
            owner.castTarget.localPosition = targetStart + new Vector3(Random.Range(-range, range), 0f, Random.Range(-range, range));
            owner.TriggerGameEvent("cast");
        }
    }
}
