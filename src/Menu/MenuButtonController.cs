/*
 * Only holds a colour for menu buttons, which defaults to white.
 */
using UnityEngine;

namespace Garsara.Menu
{
    public class MenuButtonController : MonoBehaviour
    {
        public Color menuButtonColor = Color.white;
    }
}
