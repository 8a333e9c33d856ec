// Stand-in for the Firebase Unity SDK (app, invites, analytics, messaging): no Firebase service is
// reached; the host delivers invites, messages and tokens through the Deliver methods.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp Create() { return new FirebaseApp(); }
    }
}

namespace Firebase.Invites
{
    public class InviteReceivedEventArgs : EventArgs
    {
        public string InvitationId { get; set; }
        public Uri DeepLink { get; set; }
    }

    public class InviteErrorReceivedEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
    }

    public static class FirebaseInvites
    {
        public static event EventHandler<InviteReceivedEventArgs> InviteReceived;
        public static event EventHandler<EventArgs> InviteNotReceived;
        public static event EventHandler<InviteErrorReceivedEventArgs> ErrorReceived;
        public static readonly List<string> Converted = new List<string>();

        // No invite server is told here; the invitation is only marked converted.
        public static Task ConvertInvitationAsync(string invitationId)
        {
            Converted.Add(invitationId);
            return Task.CompletedTask;
        }

        // The host delivers an invite, or null for none, or an error.
        public static void Deliver(InviteReceivedEventArgs invite)
        {
            if (invite != null)
                InviteReceived?.Invoke(null, invite);
            else
                InviteNotReceived?.Invoke(null, EventArgs.Empty);
        }

        public static void DeliverError(string message)
        {
            ErrorReceived?.Invoke(null, new InviteErrorReceivedEventArgs { ErrorMessage = message });
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        /// <summary>
        /// Here a user property is only kept in UserProperties; real Firebase Analytics sends it
        /// with the events it logs.
        /// </summary>
        public static void SetUserProperty(string name, string property) { UserProperties[name] = property; }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseNotification
    {
        public string Body { get; set; }
    }

    public class FirebaseMessage
    {
        public string From { get; set; }
        public FirebaseNotification Notification { get; set; }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; set; }
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; set; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public static void Deliver(FirebaseMessage message)
        {
            MessageReceived?.Invoke(null, new MessageReceivedEventArgs { Message = message });
        }

        public static void DeliverToken(string token)
        {
            TokenReceived?.Invoke(null, new TokenReceivedEventArgs { Token = token });
        }
    }
}
