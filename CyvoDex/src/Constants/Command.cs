/*
 * Names every command number of the gateway protocol, so a command can be handled as a named value
 * instead of a raw number. Each member carries an explicit hex value, and the trailing comment
 * gives the same value in decimal. Member names end in REQ, CFM or NTF, and the high byte groups
 * related commands, for example 0x02xx for node members and 0x04xx for scene members. Because
 * every value is set by hand, declaration order never changes a number. The largest value, 0x3004,
 * does not fit in a byte, so the enum cannot be narrowed to a byte underlying type.
 */
namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum of all Commands available in the gateway protocol
    /// </summary>
    public enum Command
    {
        /// <summary>
        /// Holds value 0, so default(Command) and any Command field never assigned read as
        /// GW_ERROR_NTF; code that checks for this member cannot tell it apart from an unset value.
        /// </summary>
        GW_ERROR_NTF = 0x00, // 0 
        GW_REBOOT_REQ = 0x01, // 1
        GW_REBOOT_CFM = 0x02, // 2
        GW_SET_FACTORY_DEFAULT_REQ = 0x03, // 3
        GW_SET_FACTORY_DEFAULT_CFM = 0x04, // 4
        /// <summary>
        /// Values 5 to 7 are skipped; casting one of them to Command gives an unnamed value rather
        /// than an exception, so a switch with no default branch simply matches nothing for it.
        /// </summary>
        GW_GET_VERSION_REQ = 0x08, // 8
        GW_GET_VERSION_CFM = 0x09, // 9
        GW_GET_PROTOCOL_VERSION_REQ = 0x0a, // 10
        GW_GET_PROTOCOL_VERSION_CFM = 0x0b, // 11
        GW_GET_STATE_REQ = 0x0c, // 12
        GW_GET_STATE_CFM = 0x0d, // 13
        GW_LEAVE_LEARN_STATE_REQ = 0x0e, // 14
        GW_LEAVE_LEARN_STATE_CFM = 0x0f, // 15
        /// <summary>
        /// The numbering jumps from 0x0f to 0xe0 here; both network setup pairs still sit below
        /// 0x100, so their high byte is 0.
        /// </summary>
        GW_GET_NETWORK_SETUP_REQ = 0xe0, // 224
        GW_GET_NETWORK_SETUP_CFM = 0xe1, // 225
        GW_SET_NETWORK_SETUP_REQ = 0xe2, // 226
        GW_SET_NETWORK_SETUP_CFM = 0xe3, // 227
        /// <summary>
        /// The 0x01xx block starts here. Most REQ members are followed by a CFM one greater, as
        /// 0x100 and 0x101 show, and in this block each NTF member follows its CFM.
        /// </summary>
        GW_CS_GET_SYSTEMTABLE_DATQ_REQ = 0x100, // 256
        GW_CS_GET_SYSTEMTABLE_DATA_CFM = 0x101, // 257
        GW_CS_GET_SYSTEMTABLE_DATA_NTF = 0x102, // 258
        GW_CS_DISCOVER_NODES_REQ = 0x103, // 259
        GW_CS_DISCOVER_NODES_CFM = 0x104, // 260
        GW_CS_DISCOVER_NODES_NTF = 0x105, // 261
        GW_CS_REMOVE_NODES_REQ = 0x106, // 262
        GW_CS_REMOVE_NODES_CFM = 0x107, // 263
        GW_CS_VIRGIN_STATE_REQ = 0x108, // 264
        GW_CS_VIRGIN_STATE_CFM = 0x109, // 265
        GW_CS_CONTROLLER_COPY_REQ = 0x10a, // 266
        GW_CS_CONTROLLER_COPY_CFM = 0x10b, // 267
        GW_CS_CONTROLLER_COPY_NTF = 0x10c, // 268
        GW_CS_CONTROLLER_COPY_CANCEL_NTF = 0x10d, // 269
        GW_CS_RECEIVE_KEY_REQ = 0x10e, // 270
        GW_CS_RECEIVE_KEY_CFM = 0x10f, // 271
        GW_CS_RECEIVE_KEY_NTF = 0x110, // 272
        GW_CS_PGC_JOB_NTF = 0x111, // 273
        GW_CS_SYSTEM_TABLE_UPDATE_NTF = 0x112, // 274
        GW_CS_GENERATE_NEW_KEY_REQ = 0x113, // 275
        GW_CS_GENERATE_NEW_KEY_CFM = 0x114, // 276
        GW_CS_GENERATE_NEW_KEY_NTF = 0x115, // 277
        GW_CS_REPAIR_KEY_REQ = 0x116, // 278
        GW_CS_REPAIR_KEY_CFM = 0x117, // 279
        GW_CS_REPAID_KEY_NTF = 0x118, // 280
        GW_CS_ACTIVATE_CONFIGURATION_MODE_REQ = 0x119, // 281
        GW_CS_ACTIVATE_CONFIGURATION_MODE_CFM = 0x11a, // 282
        GW_GET_NODE_INFORMATION_REQ = 0x200, // 512
        GW_GET_NODE_INFORMATION_CFM = 0x201, // 513
        /// <summary>
        /// Declared out of numeric order: its value 0x210 lies past the 0x20x members below it, so
        /// an NTF is not always the CFM plus one; compare by value, not by position in this list.
        /// </summary>
        GW_GET_NODE_INFORMATION_NTF = 0x210, // 528
        GW_GET_ALL_NODES_INFORMATION_REQ = 0x202, // 514
        GW_GET_ALL_NODES_INFORMATION_CFM = 0x203, // 515
        GW_GET_ALL_NODES_INFORMATION_NTF = 0x204, // 516
        GW_GET_ALL_NODES_INFORMATION_FINISHED_NTF = 0x205, // 517
        GW_SET_NODE_VARIATION_REQ = 0x206, // 518
        GW_SET_NODE_VARIATION_CFM = 0x207, // 519
        GW_SET_NODE_NAME_REQ = 0x208, // 520
        GW_SET_NODE_NAME_CFM = 0x209, // 521
        GW_SET_NODE_VELOCITY_REQ = 0x20a, // 522
        GW_SET_NODE_VELOCITY_CFM = 0x20b, // 523
        GW_NODE_INFORMATION_CHANGED_NTF = 0x20c, // 524
        /// <summary>
        /// Also out of order: 0x211 is declared between 0x20c and 0x20d but follows 0x210 by value.
        /// </summary>
        GW_NODE_STATE_POSITION_CHANGED_NTF = 0x211, // 529
        GW_SET_NODE_ORDER_AND_PLACEMENT_REQ = 0x20d, // 525
        GW_SET_NODE_ORDER_AND_PLACEMENT_CFM = 0x20e, // 526
        GW_GET_GROUP_INFORMATION_REQ = 0x220, // 544
        GW_GET_GROUP_INFORMATION_CFM = 0x221, // 545
        /// <summary>
        /// 0x230 is declared among the 0x22x group members, yet its value stands apart from that
        /// run.
        /// </summary>
        GW_GET_GROUP_INFORMATION_NTF = 0x230, // 560
        GW_SET_GROUP_INFORMATION_REQ = 0x222, // 546
        GW_SET_GROUP_INFORMATION_CFM = 0x223, // 547
        GW_GROUP_INFORMATION_CHANGED_NTF = 0x224, // 548
        GW_DELETE_GROUP_REQ = 0x225, // 549
        GW_DELETE_GROUP_CFM = 0x226, // 550
        GW_NEW_GROUP_REQ = 0x227, // 551
        GW_NEW_GROUP_CFM = 0x228, // 552
        GW_GET_ALL_GROUPS_INFORMATION_REQ = 0x229, // 553
        GW_GET_ALL_GROUPS_INFORMATION_CFM = 0x22a, // 554
        GW_GET_ALL_GROUPS_INFORMATION_NTF = 0x22b, // 555
        GW_GET_ALL_GROUPS_INFORMATION_FINISHED_NTF = 0x22c, // 556
        GW_GROUP_DELETED_NTF = 0x22d, // 557
        GW_HOUSE_STATUS_MONITOR_ENABLE_REQ = 0x240, // 576
        GW_HOUSE_STATUS_MONITOR_ENABLE_CFM = 0x241, // 577
        GW_HOUSE_STATUS_MONITOR_DISABLE_REQ = 0x242, // 578
        GW_HOUSE_STATUS_MONITOR_DISABLE_CFM = 0x243, // 579
        /// <summary>
        /// The 0x03xx block starts here, with runs at 0x300, 0x310 and 0x320 separated by unnamed
        /// values.
        /// </summary>
        GW_COMMAND_SEND_REQ = 0x300, // 768
        GW_COMMAND_SEND_CFM = 0x301, // 769
        GW_COMMAND_RUN_STATUS_NTF = 0x302, // 770
        GW_COMMAND_REMAINING_TIME_NTF = 0x303, // 771
        GW_SESSION_FINISHED_NTF = 0x304, // 772
        GW_STATUS_REQUEST_REQ = 0x305, // 773
        GW_STATUS_REQUEST_CFM = 0x306, // 774
        GW_STATUS_REQUEST_NTF = 0x307, // 775
        GW_WINK_SEND_REQ = 0x308, // 776
        GW_WINK_SEND_CFM = 0x309, // 777
        GW_WINK_SEND_NTF = 0x30a, // 778
        GW_SET_LIMITATION_REQ = 0x310, // 784
        GW_SET_LIMITATION_CFM = 0x311, // 785
        GW_GET_LIMITATION_STATUS_REQ = 0x312, // 786
        GW_GET_LIMITATION_STATUS_CFM = 0x313, // 787
        GW_LIMITATION_STATUS_NTF = 0x314, // 788
        GW_MODE_SEND_REQ = 0x320, // 800
        GW_MODE_SEND_CFM = 0x321, // 801
        GW_MODE_SEND_NTF = 0x322, // 802
        /// <summary>
        /// The 0x04xx block starts here; 0x414, 0x417 and 0x418 have no member, so only the listed
        /// values map to names.
        /// </summary>
        GW_INITIALIZE_SCENE_REQ = 0x400, // 1024
        GW_INITIALIZE_SCENE_CFM = 0x401, // 1025
        GW_INITIALIZE_SCENE_NTF = 0x402, // 1026
        GW_INITIALIZE_SCENE_CANCEL_REQ = 0x403, // 1027
        GW_INITIALIZE_SCENE_CANCEL_CFM = 0x404, // 1028
        GW_RECORD_SCENE_REQ = 0x405, // 1029
        GW_RECORD_SCENE_CFM = 0x406, // 1030
        GW_RECORD_SCENE_NTF = 0x407, // 1031
        GW_DELETE_SCENE_REQ = 0x408, // 1032
        GW_DELETE_SCENE_CFM = 0x409, // 1033
        GW_RENAME_SCENE_REQ = 0x40a, // 1034
        GW_RENAME_SCENE_CFM = 0x40b, // 1035
        GW_GET_SCENE_LIST_REQ = 0x40c, // 1036
        GW_GET_SCENE_LIST_CFM = 0x40d, // 1037
        GW_GET_SCENE_LIST_NTF = 0x40e, // 1038
        GW_GET_SCENE_INFORMATION_REQ = 0x40f, // 1039
        GW_GET_SCENE_INFORMATION_CFM = 0x410, // 1040
        GW_GET_SCENE_INFORMATION_NTF = 0x411, // 1041
        GW_ACTIVATE_SCENE_REQ = 0x412, // 1042
        GW_ACTIVATE_SCENE_CFM = 0x413, // 1043
        GW_STOP_SCENE_REQ = 0x415, // 1045
        GW_STOP_SCENE_CFM = 0x416, // 1046
        GW_SCENE_INFORMATION_CHANGED_NTF = 0x419, // 1049
        /// <summary>
        /// Numbering jumps from 0x419 to 0x447, leaving the values between unnamed.
        /// </summary>
        GW_ACTIVATE_PRODUCTGROUP_REQ = 0x447, // 1095
        GW_ACTIVATE_PRODUCTGROUP_CFM = 0x448, // 1096
        GW_ACTIVATE_PRODUCTGROUP_NTF = 0x449, // 1097
        GW_GET_CONTACT_INPUT_LINK_LIST_REQ = 0x460, // 1120
        GW_GET_CONTACT_INPUT_LINK_LIST_CFM = 0x461, // 1121
        GW_SET_CONTACT_INPUT_LINK_REQ = 0x462, // 1122
        GW_SET_CONTACT_INPUT_LINK_CFM = 0x463, // 1123
        GW_REMOVE_CONTACT_INPUT_LINK_REQ = 0x464, // 1124
        GW_REMOVE_CONTACT_INPUT_LINK_CFM = 0x465, // 1125
        GW_GET_ACTIVATION_LOG_HEADER_REQ = 0x500, // 1280
        GW_GET_ACTIVATION_LOG_HEADER_CFM = 0x501, // 1281
        GW_CLEAR_ACTIVATION_LOG_REQ = 0x502, // 1282
        GW_CLEAR_ACTIVATION_LOG_CFM = 0x503, // 1283
        GW_GET_ACTIVATION_LOG_LINE_REQ = 0x504, // 1284
        GW_GET_ACTIVATION_LOG_LINE_CFM = 0x505, // 1285
        GW_ACTIVATION_LOG_UPDATED_NTF = 0x506, // 1286
        GW_GET_MULTIPLE_ACTIVATION_LOG_LINES_REQ = 0x507, // 1287
        GW_GET_MULTIPLE_ACTIVATION_LOG_LINES_NTF = 0x508, // 1288
        /// <summary>
        /// Breaks the plus-one pattern: this CFN member is 0x509, two above its REQ at 0x507, with
        /// the NTF at 0x508 between them.
        /// </summary>
        GW_GET_MULTIPLE_ACTIVATION_LOG_LINES_CFN = 0x509, // 1289
        /// <summary>
        /// Values from here need two full bytes: 0x2000 is 8192, far above the 0x05xx block before
        /// it.
        /// </summary>
        GW_SET_UTC_REQ = 0x2000, // 8192
        GW_SET_UTC_CFM = 0x2001, // 8193
        GW_RTC_SET_TIME_ZONE_REQ = 0x2002, // 8194
        GW_RTC_SET_TIME_ZONE_CFM = 0x2003, // 8195
        GW_GET_LOCAL_TIME_REQ = 0x2004, // 8196
        GW_GET_LOCAL_TIME_CFM = 0x2005, // 8197
        /// <summary>
        /// The 0x30xx block starts here and holds the largest value, 0x3004.
        /// </summary>
        GW_PASSWORD_ENTER_REQ = 0x3000, // 12288
        GW_PASSWORD_ENTER_CFM = 0x3001, // 12289
        GW_PASSWORD_CHANGE_REQ = 0x3002, // 12290
        GW_PASSWORD_CHANGE_CFM = 0x3003, // 12291
        GW_PASSWORD_CHANGE_NTF = 0x3004, // 12292
    }
}
