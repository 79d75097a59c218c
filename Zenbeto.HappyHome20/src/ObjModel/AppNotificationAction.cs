/*
 * Action subtype carrying a username, title and message for an app notification.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class AppNotificationAction : Action
    {
        public string Username { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
