/*
 * Request frame for activating a product group; get_payload serializes the public fields, set
 * after construction, into a fixed 13-byte payload in declaration order.
 */
using CyvoDex.Constants;

namespace CyvoDex.Frames
{
    public class GroupActivationRequest : FrameBase
    {
        public ushort SessionID;
        public Originator CommandOriginator;
        public Priority PriorityLevel;
        public byte GroupID;
        public NodeParameter ParameterID;
        public ushort Position;
        public Velocity Velocity;
        public LockPriorityLevel PriorityLevelLock;
        public byte PL_0_3;
        public byte PL_4_7;
        public byte LockTime;

        /// <summary>
        /// Defaults give a zero session, group and position, a USER originator, USER_LEVEL_2
        /// priority, the MP parameter, DEFAULT velocity and no lock.
        /// </summary>
        public GroupActivationRequest() : base(Command.GW_ACTIVATE_PRODUCTGROUP_REQ)
        {
            SessionID = 0x0000;
            CommandOriginator = Originator.USER;
            PriorityLevel = Priority.USER_LEVEL_2;
            GroupID = 0x00;
            ParameterID = NodeParameter.MP;
            Position = 0x0000;
            Velocity = Velocity.DEFAULT;
            PriorityLevelLock = LockPriorityLevel.NO;
            PL_0_3 = 0x00;
            PL_4_7 = 0x00;
            LockTime = 0x00;
        }

        /// <summary>
        /// The two ushort fields go high byte first, so Position 0x1234 becomes bytes 12 34 at
        /// offsets 6 and 7, and each enum field takes one byte.
        /// </summary>
        public override byte[] get_payload()
        {
            return new byte[] {
                (byte)((SessionID & 0xff00) >> 8),
                (byte)((SessionID & 0x00ff)),
                (byte)((this.CommandOriginator)),
                (byte)((this.PriorityLevel)),
                GroupID,
                (byte)((this.ParameterID)),
                (byte)((Position & 0xff00) >> 8),
                (byte)((Position & 0x00ff)),
                (byte)((this.Velocity)),
                (byte)((this.PriorityLevelLock)),
                PL_0_3,
                PL_4_7,
                LockTime
            };
        }
    }
}
