/*
 * Takes a battery level string, logs it and rebroadcasts it as the GetBatteryLevel event through
 * Dispatcher.
 */
using UnityEngine;
using XLua;

public class IOSCallTools : MonoBehaviour
{



    void GetBatteryLevel(string _level)
    {
        LogUtil.debug("_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level---------------" + _level);
        Dispatcher.dispatchEvent(EventName.GetBatteryLevel, _level);

    }
}
