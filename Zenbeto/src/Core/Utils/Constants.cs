namespace Zenbeto.Core.Utils
{
    public static class Constants
    {
        //Dimmer value variation parameters
        public const float DIM_STEP = 0.1f;     //step
        public const int DIM_MOVE_TIME = 20;    //time between steps

        //Transition timings for value variation and command when used with UX
        public const byte TRANSITION_TIME_LOW = 50;     //Low byte
        /// <summary>
        /// Each transition time is a low and high byte pair forming a 16-bit value, HIGH × 256 +
        /// LOW. That gives 50 for values and 10 for RGB. Changing either byte changes the combined
        /// number.
        /// </summary>
        public const byte TRANSITION_TIME_HIGH = 0;     //High byte

        //Transition timings for RGB color variation and command when used with UX
        public const byte RGB_TRANSITION_TIME_LOW = 10;     //Low byte
        public const byte RGB_TRANSITION_TIME_HIGH = 0;     //High byte

        //step value increment on setpoint
        public const float SETPOINT_STEP_VALUE = 0.1f;

        //ROUTING KEY
        public const string MinigwToVirtualgwRpcRequestRoutingKey = "minigw-to-virtualgw-rpc-request";
        /// <summary>
        /// The four keys form request and response pairs for each direction. The two directions
        /// mirror each other word for word.
        /// </summary>
        public const string MinigwToVirtualgwRpcResponseRoutingKey = "minigw-to-virtualgw-rpc-response";
        public const string VirtualgwToMinigwRpcRequestRoutingKey = "virtualgw-to-minigw-rpc-request";
        public const string VirtualgwToMinigwRpcResponseRoutingKey = "virtualgw-to-minigw-rpc-response";
    }
}
