/*
 * Motor speed steps in which only Reverse has a value below zero.
 */
using UnityEngine;

namespace Garsara.Player.Motor
{
    [SerializeField]
    public enum Speed
    {
        /// <summary>
        /// Reverse is set to -1, so the following members count on from it: Off 0, One 1, Two 2,
        /// Three 3.
        /// </summary>
        Reverse = -1,
        Off,
        One,
        Two,
        Three,
    }
}
