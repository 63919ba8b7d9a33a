// Stand-in for VoxelBusters Native Plugins' NPBinding and native UI: an alert prints its title and message and calls back with the button.
using UnityEngine;
using VoxelBusters.NativePlugins.GameServices;
using VoxelBusters.NativePlugins.UI;

public static class NPBinding {
    public static GameServicesApi GameServices { get; } = new GameServicesApi();
    public static NativeUI UI { get; } = new NativeUI();
}

namespace VoxelBusters.NativePlugins.UI {
    public class NativeUI {
        public delegate void AlertDialogCompletion(string _buttonPressed);

        public void ShowAlertDialogWithSingleButton(string _title, string _message, string _button, AlertDialogCompletion _onCompletion) {
            Debug.Log("Alert: " + _title + ": " + _message);
            _onCompletion?.Invoke(_button);
        }
    }
}

namespace VoxelBusters.NativePlugins.Demo {
    public class NPDisabledFeatureDemo : MonoBehaviour { }
}
