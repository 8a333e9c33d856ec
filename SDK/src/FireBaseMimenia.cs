/*
 * On Start, a Firebase app is created and handlers are attached for invites, missing invites and
 * invite errors. Handlers for messaging tokens and incoming messages are then attached. Each setup
 * step catches and logs its own exception, so a failure in dynamic links does not stop
 * notifications. An invite with an ID starts conversion and may record its deep link as the
 * "ref_source" user property. A message that carries a notification has its body shown through
 * SoaringText, and the other handlers only log.
 */
using System;
using UnityEngine;
using Firebase;
using Firebase.Invites;
using Firebase.Analytics;
using Firebase.Messaging;
using System.Threading.Tasks;


public class FireBaseMimenia : MonoBehaviour
{
    Firebase.FirebaseApp app;

    void Start()
    {
        StartDynamicLinks();
        StartNotifications();
    }

    void StartDynamicLinks()
    {
        try
        {
            // The created app is kept in a field so a reference to it is held for the component's
            // lifetime.
            app = Firebase.FirebaseApp.Create();

            FirebaseInvites.InviteReceived += OnInviteReceived;
            FirebaseInvites.InviteNotReceived += OnInviteNotReceived;
            FirebaseInvites.ErrorReceived += OnErrorReceived;
        }
        catch (System.Exception e)
        {
            Debug.LogError("Dynamic link initialization error " + e.Message);
        }
    }

    void OnInviteReceived(object sender, InviteReceivedEventArgs e)
    {
        // The "ref_source" property is set only when an invitation ID is present. A deep link that
        // arrives without an ID is logged below but not recorded.
        if (e.InvitationId != string.Empty)
        {
            Debug.Log("Invite received: Invitation ID: " + e.InvitationId);

            // ContinueWith hands the finished conversion task to HandleConversionResult without
            // blocking this event handler.
            FirebaseInvites.ConvertInvitationAsync(e.InvitationId).ContinueWith(HandleConversionResult);

            if (e.DeepLink != null)
                FirebaseAnalytics.SetUserProperty("ref_source", e.DeepLink.AbsoluteUri);
        }

        if (e.DeepLink != null && !String.IsNullOrEmpty(e.DeepLink.AbsoluteUri))
        {
            Debug.Log("Invite received: Deep Link: " + e.DeepLink.AbsoluteUri);
        }
    }

    void HandleConversionResult(Task pAction)
    {
    }

    void OnInviteNotReceived(object sender, EventArgs e)
    {
        Debug.Log("No Invite or Deep Link received on start up");
    }

    void OnErrorReceived(object sender, InviteErrorReceivedEventArgs e)
    {
        Debug.LogError("Error occurred received the invite: " + e.ErrorMessage);
    }

    public void StartNotifications()
    {
        try
        {
            FirebaseMessaging.TokenReceived += OnTokenReceived;
            FirebaseMessaging.MessageReceived += OnMessageReceived;
        }
        catch (System.Exception e)
        {
            Debug.LogError("Invites initialization error " + e.Message);
        }
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        UnityEngine.Debug.Log("Received Registration Token: " + token.Token);
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {   
        // A data-only message has no notification to read the body from.
        if (e.Message.Notification != null)
            SoaringText.instance.Init(e.Message.Notification.Body);

        // The sender is logged for every message, including data-only ones.
        UnityEngine.Debug.Log("Received a new message from: " + e.Message.From);
    }
}
