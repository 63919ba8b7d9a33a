// Stand-in for Unity's coroutines: Coroutine, WaitForSeconds and their scheduling by the Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Runs its first step at once; `yield return null` (or any other value) resumes next frame,
    // WaitForSeconds after that much scaled time, a yielded IEnumerator/Coroutine/AsyncOperation when it is done.
    public sealed class Coroutine {
        internal static readonly List<Coroutine> all = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        bool done;
        int frame;
        double time;
        object waitFor;

        Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine) {
            if (!owner.gameObject.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            all.Add(co);
            co.Step();
            return co;
        }

        bool Ready => Time.frameCount >= frame && Time.timeD + 1e-6 >= time
            && !(waitFor is Coroutine c && !c.done) && !(waitFor is AsyncOperation op && !op.isDone);

        void Step() {
            while (stack.Count > 0) {
                var top = stack.Peek();
                try {
                    if (!top.MoveNext()) {
                        stack.Pop();
                        continue;
                    }
                } catch (Exception e) {
                    Debug.LogException(e);
                    break;
                }
                if (top.Current is IEnumerator nested) {
                    stack.Push(nested);
                    continue;
                }
                // Any other yielded value, WaitForEndOfFrame included, resumes next frame here,
                // where Unity resumes WaitForEndOfFrame at the end of this frame.
                frame = Time.frameCount + 1;
                time = top.Current is WaitForSeconds w ? Time.timeD + w.seconds : 0;
                waitFor = top.Current;
                return;
            }
            done = true;
        }

        internal static void RunAll() {
            foreach (var co in all.ToArray()) {
                if (co.done) continue;
                if (co.owner.dead || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (co.Ready) co.Step();
            }
            all.RemoveAll(co => co.done);
        }

        // Coroutines stop with their object (destroyed or deactivated).
        internal static void StopAll(MonoBehaviour owner) {
            foreach (var co in all)
                if (ReferenceEquals(co.owner, owner)) co.done = true;
        }
    }
}
