// Stand-in for Easy Touch Controls' ETCInput: named touch buttons that the host presses and lets go.
using UnityEngine;

public static class ETCInput
{
    internal static readonly Buttons<string> buttons = new Buttons<string>();

    public static bool GetButton(string buttonName) => buttons.Get(buttonName);

    /// <summary>True on the frame after the button is let go.</summary>
    public static bool GetButtonUp(string buttonName) => buttons.Up(buttonName);

    /// <summary>For the host.</summary>
    public static void Press(string buttonName) => buttons.Press(buttonName);

    /// <summary>For the host.</summary>
    public static void Release(string buttonName) => buttons.Release(buttonName);
}
