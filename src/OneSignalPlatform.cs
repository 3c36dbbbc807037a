/*
 * Declares the calls each native push platform must supply: setting log levels, registering,
 * sending, reading and deleting tags, pause handling, id availability and firing
 * notification-received events.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

/// <remarks>
/// Interface to support multiple underlying native platforms (iOS, Android, Amazon, Windows).
/// </remarks>
public interface OneSignalPlatform {
   /// <summary>
   /// Takes two separate levels, one for the log and one for visual output.
   /// </summary>
   void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
   void RegisterForPushNotifications();
   void SendTag(string tagName, string tagValue);
   void SendTags(IDictionary<string, string> tags);
   void GetTags();
   void DeleteTag(string key);
   void DeleteTags(IList<string> keys);
   void OnApplicationPause(bool paused);
   void IdsAvailable();
   void FireNotificationReceivedEvent(string jsonString, OneSignal.NotificationReceived notificationReceived);
}
