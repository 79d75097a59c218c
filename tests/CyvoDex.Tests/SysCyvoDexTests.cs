/*
 * Logs in to a local gateway object over TCP and checks the frames, buffers and replies the
 * library builds and reads. FrameTests compares single frames and parsed replies byte by byte.
 * Each SysCyvoDexTests test gets a fresh gateway holding two nodes and one group. Connect must run
 * before lib is used, and results that arrive asynchronously are polled with WaitFor.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CyvoDex.Constants;
using CyvoDex.Frames;
using Klf200GatewayStandIn;
using Xunit;

namespace CyvoDex.Tests
{
    public class FrameTests
    {
        [Fact]
        public void GroupActivationFrameEscapesAChecksumOfFrameEnd()
        {
            // With these values the checksum byte is C0, the frame-end value, so it goes out as DB
            // DC before the closing C0; the length 0x10 is 16: two command bytes, thirteen data
            // bytes and the checksum.
            var request = new GroupActivationRequest { SessionID = 0x0102, GroupID = 3, Position = 0x64F5 };

            byte[] frame = request.GetRequets();

            // 00 | len | 0447 | session originator priority group MP position velocity lock PL PL time | checksum C0 escaped
            Assert.Equal(new byte[] { 0xC0, 0x00, 0x10, 0x04, 0x47, 0x01, 0x02, (byte)Originator.USER, (byte)Priority.USER_LEVEL_2,
                0x03, 0x00, 0x64, 0xF5, 0x00, 0x00, 0x00, 0x00, 0x00, 0xDB, 0xDC, 0xC0 }, frame);
        }

        [Fact]
        public void PasswordFrameEscapesAChecksumOfFrameEnd()
        {
            // "€a~" pads to 32 bytes whose checksum is C0
            byte[] frame = new Frames.PasswordEntryFrame.FramePasswordEnterRequest("\u20aca~").GetRequets();

            // 0x23 is 35: two command bytes, 32 password bytes and the checksum; E2 82 AC is the
            // UTF-8 encoding of the euro sign.
            Assert.Equal(new byte[] { 0xC0, 0x00, 0x23, 0x30, 0x00, 0xE2, 0x82, 0xAC, 0x61, 0x7E }, frame.Take(10));
            Assert.Equal(new byte[] { 0x00, 0xDB, 0xDC, 0xC0 }, frame.Skip(frame.Length - 4));
            // The 40 bytes are the opening C0, 00, the length, two command bytes, 32 padded
            // password bytes, the two-byte escaped checksum and the closing C0.
            Assert.Equal(40, frame.Length);
        }

        [Fact]
        public void ReadFromAnOffsetConsumesTheBytesItReturned()
        {
            var buffer = new SerialBuffer(16);
            buffer.Add(new byte[] { 1, 2, 3, 4, 5, 6 }, 6);

            // Reading two bytes at offset 2 also drops the two bytes before the offset, so the
            // next read without arguments yields only 5 and 6.
            Assert.Equal(new byte[] { 3, 4 }, buffer.BytesFromBuffer(2, 2));
            Assert.Equal(new byte[] { 5, 6 }, buffer.BytesFromBuffer());
        }

        [Fact]
        public void NodeCommandFinishedNotificationNamesItsOwnType()
        {
            Assert.Equal(NotificationType.GetNodeCommandExecutiondFinished, new GetNodeCommandExecutiondFinished(7).Type);
        }

        [Fact]
        public void SceneListReplyKeepsEveryScene()
        {
            // header 4 bytes | count | (ID, 64-byte name) per scene | remaining
            byte[] reply = new byte[4 + 1 + 2 * 65 + 1];
            // Scene one has ID 7 at offset 5 and its name from offset 6; scene two starts 65 bytes
            // later, with ID 9 at 70 and its name at 71.
            reply[4] = 2;
            reply[5] = 7;
            reply[6] = (byte)'A';
            reply[70] = 9;
            reply[71] = (byte)'B';
            var scenes = new AllScenes();

            scenes.AddByteArray(reply);

            Assert.Equal(new byte[] { 7, 9 }, scenes.Keys);
            // Reading "B" for ID 9 shows the second name is taken from its own offset and its zero
            // padding is not part of it.
            Assert.Equal("B", scenes[9].Name);
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so every test starts
    /// from the constructor's nodes and group.
    /// </summary>
    public class SysCyvoDexTests : IDisposable
    {
        private readonly GatewayStandIn gateway = new GatewayStandIn("127.0.0.1", 0, "velux123");
        private SysCyvoDex lib;

        public SysCyvoDexTests()
        {
            // Kitchen starts at position and target 51200; Bedroom leaves them unset, and the move
            // test reads that back as 0.
            gateway.Nodes.Add(new GatewayStandIn.Node { Id = 0, Name = "Kitchen", Type = NodeTypeWithSubtype.ROLLER_SHUTTER, Position = 51200, Target = 51200 });
            gateway.Nodes.Add(new GatewayStandIn.Node { Id = 9, Name = "Bedroom", Type = NodeTypeWithSubtype.DUAL_ROLLER_SHUTTER });
            gateway.Groups.Add(new GatewayStandIn.Group { Id = 2, Name = "Ground floor", NodeIds = new byte[] { 0, 9 } });
        }

        public void Dispose()
        {
            // lib is null when a test never connected; the library stops before the gateway it
            // talks to is closed.
            lib?.stopCommunication();
            gateway.Dispose();
        }

        private bool Connect(string password, out AllNodes nodes, out AllGroups groups, out string message)
        {
            lib = new SysCyvoDex("127.0.0.1", password, gateway.Port);
            return lib.ConnectAndGetObjects(out nodes, out groups, out message);
        }

        private static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 50 ms for up to 5 seconds; the final call re-checks, so a condition met
            // right at the deadline still passes.
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void LoginReadsAllNodesAndGroups()
        {
            Assert.True(Connect("velux123", out AllNodes nodes, out AllGroups groups, out string message), message);

            Assert.Equal(new byte[] { 0, 9 }, nodes.Keys.OrderBy(k => k));
            Assert.IsType<RollerShutter>(nodes[0]);
            Assert.Equal("Kitchen", nodes[0].name);
            Assert.Equal(51200, nodes[0].current_position);
            Assert.IsType<DualRollerShutter>(nodes[9]);
            SytemexGroup group = Assert.Single(groups.Values);
            Assert.Equal("Ground floor", group.Name);
            // The group holds the same node objects as the node list, so a change to a node shows
            // in both.
            Assert.Same(nodes[9], group.Nodes[9]);
            Assert.Equal(2, group.Nodes.Count);
            Assert.True(lib.isConnected());
        }

        [Fact]
        public void NodeCommandMovesTheNode()
        {
            Assert.True(Connect("velux123", out AllNodes nodes, out _, out string message), message);
            var kitchen = (RollerShutter)nodes[0];

            kitchen.TargetPosition = 25600;
            // The request is only queued, so the new position is awaited instead of being checked
            // at once.
            Assert.True(lib.EnqueueForSending(kitchen.GetSendCommandRequest()));

            Assert.True(WaitFor(() => kitchen.current_position == 25600));
            Assert.Equal(25600, gateway.Nodes[0].Position);
            Assert.Equal(0, nodes[9].current_position);
        }

        [Fact]
        public void NodePositionWithEscapedBytesIsReadBack()
        {
            Assert.True(Connect("velux123", out AllNodes nodes, out _, out string message), message);
            var kitchen = (RollerShutter)nodes[0];

            // both bytes of 0xC0C0 are frame ends, so the reply carries four escapes
            kitchen.TargetPosition = 0xC0C0;
            Assert.True(lib.EnqueueForSending(kitchen.GetSendCommandRequest()));

            Assert.True(WaitFor(() => kitchen.current_position == 0xC0C0), kitchen.current_position.ToString("X4"));
            Assert.Equal(0xC0C0, kitchen.target);
        }

        [Fact]
        public void WrongPasswordFailsTheLogin()
        {
            Assert.False(Connect("wrong", out AllNodes nodes, out AllGroups groups, out string message));

            // A failed login leaves both lists null and puts the reason in message.
            Assert.Null(nodes);
            Assert.Null(groups);
            Assert.Contains("Wrong Password", message);
        }

        [Fact]
        public void LoadUpdateScenesAsksTheGateway()
        {
            Assert.True(Connect("velux123", out _, out _, out string message), message);

            lib.LoadUpdateScenes();

            // Received is locked because the gateway adds to it while the test reads it; the scene
            // request goes out asynchronously, so the test waits for it.
            Assert.True(WaitFor(() => { lock (gateway.Received) return gateway.Received.Contains(Command.GW_GET_SCENE_LIST_REQ); }));
        }
    }
}
