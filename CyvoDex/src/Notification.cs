/*
 * Models notifications as a base class carrying a NotificationType tag, with subclasses whose
 * constructors each set that tag. Subclasses built from a received frame read their fields at
 * fixed offsets starting at byte 4, and combine 16-bit values high byte first. The rest carry no
 * payload, or hold a session ID, attempt count or exception handed in by the caller. The Type tag
 * lets a receiver pick the subclass without type tests.
 */
using System;
using CyvoDex.Constants;

namespace CyvoDex
{
    public class Notification
    {
        /// <summary>
        /// Every subclass constructor shown sets this; a bare Notification keeps the enum's default
        /// value.
        /// </summary>
        public NotificationType Type;
    }

    public class NodeChangedNotification : Notification
    {
        public byte NodeId;
        public OperatingState state;
        public UInt16 current_position;
        public UInt16 target;

        /// <summary>
        /// Needs at least 10 bytes: node ID at 4, state at 5, current position at 6–7 and target at
        /// 8–9.
        /// </summary>
        public NodeChangedNotification(byte[] dataArrived)
        {
            Type = NotificationType.NodeChanged;
            NodeId = dataArrived[4];
            // The byte is cast straight to OperatingState, so a value with no named member still
            // comes through as that number.
            state = (OperatingState)dataArrived[5];
            // High byte first: bytes 0x12 and 0x34 give 0x1234, which is 4660.
            current_position = (UInt16)((dataArrived[6] << 8) + dataArrived[7]);
            target = (UInt16)((dataArrived[8] << 8) + dataArrived[9]);
        }
    }

    public class ProtocolVersion : Notification
    {
        public UInt16 Major;
        public UInt16 Minor;

        /// <summary>
        /// Major comes from bytes 4–5 and Minor from 6–7, each high byte first, so the frame must
        /// hold at least 8 bytes.
        /// </summary>
        public ProtocolVersion(byte[] dataArrived)
        {
            Type = NotificationType.ProtocolVersion;
            Major = (UInt16)((dataArrived[4] << 8) + dataArrived[5]);
            Minor = (UInt16)((dataArrived[6] << 8) + dataArrived[7]);
        }
    }

    public class SytemexVersion : Notification
    {
        
        public byte CommandVersionNumber { get; private set; }
        public byte VersionWholeNumber { get; private set; }
        public byte VersionSubNumber { get; private set; }
        public byte BranchID { get; private set; }
        public byte BuildNumber { get; private set; }
        public byte MicroBuild { get; private set; }
        public byte HardwareVersion { get; private set; }
        public byte ProductGroup { get; private set; }
        public byte ProductType { get; private set; }

        /// <summary>
        /// Copies nine single bytes, offsets 4 through 12, one per property, so the frame needs at
        /// least 13 bytes; the private setters keep the values fixed after construction.
        /// </summary>
        public SytemexVersion(byte[] dataArrived)
        {
            Type = NotificationType.Version;
            CommandVersionNumber = dataArrived[4];
            VersionWholeNumber = dataArrived[5];
            VersionSubNumber = dataArrived[6];
            BranchID = dataArrived[7];
            BuildNumber = dataArrived[8];
            MicroBuild = dataArrived[9];
            HardwareVersion = dataArrived[10];
            ProductGroup = dataArrived[11];
            ProductType = dataArrived[12];
        }
    }

    public class GetAllNodeInformationFinishedNotification : Notification
    {
        public GetAllNodeInformationFinishedNotification()
        {
            Type = NotificationType.GetAllNodeInformationFinisched;
        }
    }


    public class GetSceneListFinisced : Notification
    {
        public GetSceneListFinisced()
        {
            Type = NotificationType.GetSceneListFinisced;
        }
    }


    public class GetAllGroupsInformationFinishedNotification : Notification
    {
        public GetAllGroupsInformationFinishedNotification()
        {
            Type = NotificationType.GetAllGroupsInformationFinished;
        }
    }

    public class HouseStatusMonitorEnabled : Notification
    {
        public HouseStatusMonitorEnabled()
        {
            Type = NotificationType.HouseStatusMonitorEnabled;
        }
    }
    
    public class CommandExecutionFinished : Notification
    {
        public UInt16 SessionId;

        public CommandExecutionFinished(byte[] DataArrived)
        {

            Type = NotificationType.CommandExecutionFinished;
            // Bytes 4–5, high byte first: 0x00 then 0x07 gives session 7.
            SessionId = (UInt16)((DataArrived[4] << 8) + DataArrived[5]);
        }
    }
    public class ErrorNotification : Notification
    {
        public ErrorNumber Error;
        /// <summary>
        /// Enum.GetName returns null when Error has no named member.
        /// </summary>
        public string StringError { get { return Enum.GetName(typeof(ErrorNumber), Error); } }

        public ErrorNotification(byte[] DataArrived)
        {
            Type = NotificationType.ErrorNotification;
            Error = (ErrorNumber)DataArrived[4];
        }
    }

    public class ConnectionIssueNotification : Notification
    {
        public int _attempts;

        /// <summary>
        /// Stores the caller's count as given; no frame is read.
        /// </summary>
        public ConnectionIssueNotification(int attempts)
        {
            Type = NotificationType.ConnectionIssue;
            _attempts = attempts;
        }
    }

    public class GetNodeCommandExecutiondFinished : Notification
    {
        public GetNodeCommandExecutiondFinished(UInt16 SessionID)
        {
            Type = NotificationType.GetNodeCommandExecutiondFinished;
            this.SessionID = SessionID;
        }

        public UInt16 SessionID { get;  }
    }
    public class ExceptionNotification : Notification
    {
        public ExceptionNotification(Exception e)
        {
            Type = NotificationType.ExceptionNotification;
            this._Exception = e;
        }

        public System.Exception _Exception { get; }
    }
}
