// Plain stand-in of the OneSignal push SDK (global OneSignal, OSNotificationOpenedResult): StartInit,
// HandleNotificationOpened and EndInit record the handler and print that notifications are set up.

public class OneSignal
{
    public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public class UnityBuilder
    {
        public string appID;
        public string googleProjectNumber;
        public NotificationOpened notificationOpenedDelegate;

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            notificationOpenedDelegate = inNotificationOpenedDelegate;
            return this;
        }

        public void EndInit()
        {
            builder = this;
            UnityEngine.EngineHost.Print("OneSignal: notifications set up for " + appID);
        }
    }

    /// <summary>The builder of the last EndInit, with the handler it recorded.</summary>
    public static UnityBuilder builder;

    static OneSignal()
    {
        UnityEngine.EngineHost.Resetting += () => builder = null;
    }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber)
    {
        return new UnityBuilder { appID = appID, googleProjectNumber = googleProjectNumber };
    }
}

public class OSNotificationOpenedResult
{
}
