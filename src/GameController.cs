/*
 * Creates the login, popup-window and message controllers once, on the first Init; later calls
 * return early, and the static fields stay null until then.
 */
using UnityEngine;

public class GameController
{
    public static LoginController login;
    public static PopWinController popwin;
    public static MsgController msg;

    private static bool IsInit = false;

    public static void Init()
    {
        if (GameController.IsInit)
        {
            return;
        }

        GameController.login = new LoginController();
        GameController.popwin = new PopWinController();
        GameController.msg = new MsgController();

        GameController.IsInit = true;
    }
}
