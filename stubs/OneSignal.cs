// Plain stand-in of the OneSignal push SDK (global OneSignal, OSNotificationOpenedResult): StartInit,
// HandleNotificationOpened and EndInit print that notifications are set up.

public class OneSignal
{
    public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public class UnityBuilder
    {
        public string appID;

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate) => this;

        public void EndInit()
        {
            UnityEngine.EngineHost.Print("OneSignal: notifications set up for " + appID);
        }
    }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber)
    {
        return new UnityBuilder { appID = appID };
    }
}

public class OSNotificationOpenedResult
{
}
