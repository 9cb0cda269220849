// Stand-in for the GCM (Google Cloud Messaging) Unity plugin (push notifications): a plain
// stand-in, not the real plugin. Register answers on the next frame, as the real service answers
// later: it then holds a registration id and calls the registered callback with it. No messages
// ever arrive.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GCM
{
    public const string StandInRegistrationId = "standin-gcm-registration-id";

    static Action<string> registered;
    static string registrationId = "";
    static bool registeredOnServer;
    static GCMRunner runner;

    public static void Initialize()
    {
    }

    public static void SetErrorCallback(Action<string> callback)
    {
    }

    public static void SetMessageCallback(Action<Dictionary<string, object>> callback)
    {
    }

    public static void SetRegisteredCallback(Action<string> callback)
    {
        registered = callback;
    }

    public static void SetUnregisteredCallback(Action<string> callback)
    {
    }

    public static void SetDeleteMessagesCallback(Action<int> callback)
    {
    }

    public static void Register(params string[] senderIds)
    {
        if (runner == null)
        {
            var go = new GameObject("GCM");
            runner = go.AddComponent<GCMRunner>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        runner.StartCoroutine(RegisterNextFrame());
    }

    static IEnumerator RegisterNextFrame()
    {
        yield return null;
        registrationId = StandInRegistrationId;
        if (registered != null) registered(registrationId);
    }

    // "" until Register has answered.
    public static string GetRegistrationId()
    {
        return registrationId;
    }

    public static bool IsRegisteredOnServer()
    {
        return registeredOnServer;
    }

    public static void SetRegisteredOnServer(bool isRegistered)
    {
        registeredOnServer = isRegistered;
    }

    public static void SetNotificationsEnabled(bool enabled)
    {
    }

    public static void ShowToast(string message)
    {
        Console.WriteLine("[GCM toast] " + message);
    }
}

// Hidden object that runs the registration answer in the frame loop.
public class GCMRunner : MonoBehaviour
{
}
