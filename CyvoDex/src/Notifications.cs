/*
 * Declares the callback signatures for log output and notification delivery, and the enum that
 * names each kind of notification.
 */
using System;

namespace CyvoDex
{
    public delegate void LogWriter(string message, Object sender);
    /// <summary>
    /// A handler gets the notification together with the SysCyvoDex instance passed alongside it.
    /// </summary>
    public delegate void NotificationHandler(Notification notification, SysCyvoDex lib);

    public enum NotificationType
    {
        NodeChanged,
        GetAllNodeInformationFinisched,
        GetAllGroupsInformationFinished,
        HouseStatusMonitorEnabled,
        CommandExecutionFinished,
        ErrorNotification,
        GetSceneListFinisced,
        ProtocolVersion,
        Version,
        ExceptionNotification,
        ConnectionIssue,
        GetNodeCommandExecutiondFinished
    }
}
