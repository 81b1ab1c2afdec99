// Plain stand-in of Unity Analytics (UnityEngine.Analytics.Analytics): prints each event, purchase and user id
// it is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void SetUserId(string userId)
        {
            EngineHost.Print("Analytics: user " + userId);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            EngineHost.Print("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + "}");
        }

        public static void Transaction(string productId, decimal amount, string currency)
        {
            EngineHost.Print("Analytics: transaction " + productId + " " + amount + " " + currency);
        }
    }
}
