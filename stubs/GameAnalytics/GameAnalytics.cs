// Stand-in for the GameAnalytics Unity SDK: the remote config ("command center") getters the
// game calls. Values come from the host or a test, never from a server.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        static readonly Dictionary<string, string> commandCenterValues = new Dictionary<string, string>();
        static bool commandCenterReady;

        public static bool IsCommandCenterReady()
        {
            return commandCenterReady;
        }

        /// <summary>
        /// Null for a key with no value, as the SDK's getter without a default answers.
        /// </summary>
        public static string GetCommandCenterValueAsString(string key)
        {
            string _value = null;
            if (key != null)
                commandCenterValues.TryGetValue(key, out _value);
            Debug.Log("GameAnalytics: command center " + key + " = " + (_value ?? "(none)"));
            return _value;
        }

        #region Host and test controls

        public static void SetCommandCenterReady(bool ready)
        {
            commandCenterReady = ready;
        }

        /// <summary>
        /// A null value removes the key. Does not change readiness.
        /// </summary>
        public static void SetCommandCenterValue(string key, string value)
        {
            if (value == null)
                commandCenterValues.Remove(key);
            else
                commandCenterValues[key] = value;
        }

        /// <summary>
        /// No values and not ready, for a fresh world.
        /// </summary>
        public static void ResetCommandCenter()
        {
            commandCenterValues.Clear();
            commandCenterReady = false;
        }

        #endregion
    }
}
