/*
 * Shared compile-time constants: status words, message and topic prefixes, event and property
 * names, storage and configuration keys, numeric generic API codes and a role name. Because every
 * member is const, each value is copied into any assembly that uses it at compile time. Changing a
 * value therefore means recompiling every project that reads it, or the old value stays in use
 * there.
 */
using System;

namespace Zenbeto.Backend.Others
{
    public class Constants1
    {
        /// <summary>
        /// Same text as DISARMED with a trailing hyphen added.
        /// </summary>
        public const string OLD_VALUE = "Disarmed-";
        public const string DISARMED = "Disarmed";
        public const byte COMMAND_WRITEATTR = 0x02;
        public const string ARMED = "Armed";
        public const string GENERIC = "Generic";
        /// <summary>
        /// REQUEST_PREFIX and RESPONSE_PREFIX are the same text that ends each of the four topic
        /// types GetBrokerMessageType in MessageExtensions recognises, such as
        /// "minigw-to-virtualgw-rpc-request".
        /// </summary>
        public const string REQUEST_PREFIX = "rpc-request";
        public const string RESPONSE_PREFIX = "rpc-response";
        public const string REPLUG = "REPLUG";
        public const string EXIT_SCENARIO_WINDOW_OPENED = "EXIT_SCENARIO_WINDOW_OPENED";
        public const string EXIT_SCENARIO_WINDOW_OPENED_TYPE = "GetOutSceneAlarm";
        public const string PERMIT_JOIN = "PERMIT_JOIN";
        public const ushort DEFAULT_PROFILE = 0x0104;
        public const string RABBIT_MQTT_EXCHANGE = "amq.topic";
        public const string BCK_SUB_SYS_RECV = "bck-sub-sys-recv";
        public const string WUP = "wup";
        public const int RETRY = 2;
        public const int DELAY_4S = 4;
        public const string COORDINATOR = "Coordinator";
        public const string EVENT_WARMUP = "Event-Warmup";
        public const string EVENT_SCAN = "Event-Scan";
        public const string EVENT_WARMUP_UNCOMPLETED = "Uncompleted";
        public const string EVENT_WARMUP_STARTED = "Started";
        public const string EVENT_WARMUP_COMPLETED = "Completed";
        public const string FFFFFFFFFFFFFFFF = "FFFFFFFFFFFFFFFF";
        public const string MQTT_SUBSCRIPTION_ESP32 = "mqtt-subscription-ESP32_";
        public const string QOS1 = "qos1";
        public const string READY_PROPERTY_NAME = "Ready";
        public const Int32 SCENE_OFFSET = 64;
        /// <summary>
        /// The same "Scene_" text that getSceneChannel in GWHubUtils writes inline before the scene
        /// Id, for example "Scene_5". That method does not read this constant, so the two must be
        /// changed together.
        /// </summary>
        public const string SCENE_SUFFIX = "Scene_";
        public const string GE_PING = "GE.ping";
        public const string WARMUP_DATE_TIME = "WarmupDateTime";
        public const UInt32 WARMUP_TAG_START = 1;

        //Generic API
        public const UInt32 GENERIC_API_SMARTPLUG_DISCONNECTED = 0;
        /// <summary>
        /// Numeric generic API codes, typed UInt32. Both ends must agree on each number, so
        /// renumbering one breaks any side still compiled with the old value.
        /// </summary>
        public const UInt32 GENERIC_API_RESTART = 1;
        public const UInt32 GENERIC_API_FACTORY_RESET = 2;
        public const UInt32 GENERIC_API_ZIGBEE_INFO = 3;
        public const UInt32 GENERIC_API_WI_FI_INFO = 4;
        public const UInt32 GENERIC_API_PERMIT_JOIN_STATUS = 5;
        public const UInt32 GENERIC_API_USER_ACTION = 6;
        /// <summary>
        /// The codes go from 6 straight to 8; no name here has the value 7.
        /// </summary>
        public const UInt32 GENERIC_API_EXIT_SCENARIO_WINDOW_OPENED = 8;
        public const UInt32 GENERIC_API_POLL = 9;



        //Property Names
        public const string CONNECTIVITY_ALARM_PROPERTY_NAME = "ConnectivityAlarm";
        public const string DISCONNECTION_PROPERTY_NAME = "Disconnection";
        public const string FW_PROPERTY_NAME = "FW";
        /// <summary>
        /// Differs from QOS1 only in letter case. Type.GetProperty lookups by name are
        /// case-sensitive, so the two strings cannot be swapped for one another.
        /// </summary>
        public const string QOS1_PROPERTY_NAME = "Qos1";
        public const string POLLCONTROL_PROPERTY_NAME = "PollControl";
        public const string BATCH_PROPERTY_NAME = "Batch";
        public const string PING_PROPERTY_NAME = "Ping";

        //Storage Account
        public const string STORAGE_ACCOUNT_BLOB_PREFIX_QUEUE = "queue";
        public const string STORAGE_ACCOUNT_BLOB_PREFIX_BACKUP = "backup";
        public const string CONTAINER = "configurations";

        //Gateway Configurations
        public const string DEVICES = "Devices";
        public const string CHANNELS = "Channels";
        public const string LASTCONFIGCHANGED = "LastConfigChanged";

        //Network Key
        public const string COORDINATOR_KEY = "0000000000000000";
        /// <summary>
        /// Same text as the first topic segment that GetBrokerMessageType maps to
        /// VIRTUAL_TO_MINIGW_REQUEST.
        /// </summary>
        public const string MINIGW_KEY = "virtualgw-to-minigw-rpc-request";
        public const string FACTORY_RESET = "factory-reset";

        //Roles
        public const string ROLE_SUPERUSER = "superuser";
    }
}
