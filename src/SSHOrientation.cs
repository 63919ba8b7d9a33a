/*
 * Two screen orientations with implicit values, portrait as 0 and landscape as 1.
 */
using UnityEngine;

public enum SSHOrientation
{
    portrait,
    landscape
}
