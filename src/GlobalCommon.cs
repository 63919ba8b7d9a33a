using UnityEngine;
using VoxelBusters.NativePlugins.UI;

public static class GlobalCommon {

    /// <summary>
    /// Example: chance 30 succeeds on rolls 1–30 of 1–100; 0 or less never succeeds, and 100 or
    /// more always succeeds.
    /// </summary>
    public static bool CalcSuccess(int chance) {
        Debug.Log("Calculating with " + chance + "% chance of success");
        return Random.Range(1, 101) <= chance;
    }
    /// <summary>
    /// Displays a Native UI Alert Box with a button that dismisses it.
    /// </summary>
    /// <param name="title">Title of the Alert Box.</param>
    /// <param name="text">The body of the alert box you want to inform the user.</param>
    public static void AlertBox(string title, string text) {
        // No callback is passed, so dismissing the box does nothing else.
        NPBinding.UI.ShowAlertDialogWithSingleButton(title, text, "OK", null);
    }
}
