// Stand-in for the Etcetera Android plug-in: the device's alert dialog, answered by the player through answerAlert.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
    // Raised with the clicked button's text when the open dialog is answered.
    public static event Action<string> alertButtonClickedEvent;

    public static bool isAlertOpen { get; private set; }
    public static string alertPositiveButton { get; private set; }
    public static string alertNegativeButton { get; private set; }

    // Opens the dialog; a new one takes the place of one still open.
    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        isAlertOpen = true;
        alertPositiveButton = positiveButton;
        alertNegativeButton = negativeButton;
        Device.Print("alert", title + " | " + message + " | " + positiveButton + " | " + negativeButton);
    }

    // The player's answer (the host's "alert yes|no" command, tests): closes the open dialog and
    // raises the event with the clicked button's text; does nothing when no dialog is open.
    public static void answerAlert(bool positive)
    {
        if (!isAlertOpen)
            return;
        isAlertOpen = false;
        string button = positive ? alertPositiveButton : alertNegativeButton;
        if (alertButtonClickedEvent != null)
            alertButtonClickedEvent(button);
    }
}
