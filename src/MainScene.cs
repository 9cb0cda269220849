/*
 * Connects push-notification callbacks through the GCM wrapper and registers the device, keeping
 * the registration id in Globals.apn. Start installs handlers for errors, messages, registration,
 * unregistration and deleted messages. Each handler overwrites _text with a status line, and the
 * registered handler also stores the new id and marks it registered on server. FixedUpdate then
 * starts registration. With ExecuteInEditMode, this also runs inside the editor.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class MainScene : MonoBehaviour
    {

        bool tokenSent = false;

        string[] SENDER_IDS = new string[]  {
		                                    "YOUR_GCM_SENDER_ID" };
        string _text = "(null)";
        void Start()
        {
            GCM.Initialize();
            GCM.SetErrorCallback((errorId) =>
            {
                Debug.Log("Error!!! " + errorId);
                GCM.ShowToast("Error!!!");
                _text = "Error: " + errorId;
            });

            GCM.SetMessageCallback((table) =>
            {
                // Resets the text, then appends one key=value line per entry, so _text reflects
                // only the latest message.
                _text = "Message: " + Environment.NewLine;
                foreach (string key in table.Keys)
                {
                    _text += key + "=" + table[key] + Environment.NewLine;
                }
            });

            GCM.SetRegisteredCallback((registrationId) =>
            {
                Debug.Log("Registered!!! " + registrationId);
                GCM.ShowToast("Registered!!!");
                _text = "Register: " + registrationId;
                Globals.apn = registrationId;
                GCM.SetRegisteredOnServer(true);
            });

            GCM.SetUnregisteredCallback((registrationId) =>
            {
                Debug.Log("Unregistered!!! " + registrationId);
                GCM.ShowToast("Unregistered!!!");
                _text = "Unregister: " + registrationId;
            });

            GCM.SetDeleteMessagesCallback((total) =>
            {
                Debug.Log("DeleteMessages!!! " + total);
                GCM.ShowToast("DeleteMessaged!!!");
                _text = "DeleteMessages: " + total;
            });
        }
        /// <summary>
        /// Registration runs once, because tokenSent blocks it on later fixed steps. The id comes
        /// later through the registered callback, which marks it registered; the login sends it.
        /// </summary>
        void FixedUpdate()
        {
            if (!tokenSent)
            {
                GCM.Register(SENDER_IDS);
                // Reads any id already stored, which can be empty before the registered callback
                // fires; an empty id marks the device as not registered on server.
                Globals.apn = GCM.GetRegistrationId();
                GCM.IsRegisteredOnServer();
                tokenSent = true;

                GCM.SetRegisteredOnServer(Globals.apn != string.Empty);
           
                GCM.SetNotificationsEnabled(true);
            }

        }
	
}
