// Stand-in for the mobile-ads wrapper's MobileAds.ScreenWriter: writes a debug message on screen;
// here it goes to the host's output.
using UnityEngine;

namespace MobileAds
{
    public static class ScreenWriter
    {
        public static void Write(object message)
        {
            Host.Output(message == null ? "Null" : message.ToString());
        }
    }
}
