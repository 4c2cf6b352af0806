/*
 * Static camera accessors that both return Camera.main; assigning main has no effect.
 */
using UnityEngine;

internal class GameCameras
{
    public static Camera main { get { return Camera.main; } set { } }
    public static Camera mainUi { get { return Camera.main; } }
}
