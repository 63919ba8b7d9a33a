/*
 * Eight platform kinds, numbered explicitly from Android as 0 through Editor as 7.
 */
using UnityEngine;

[SerializeField]
public enum PlatformType
{
    Android = 0,
    iOS = 1,
    Mobile = 2,
    Standalone = 3,
    Windows = 4,
    Mac = 5,
    Linux = 6,
    Editor = 7
}
