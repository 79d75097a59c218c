namespace Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;

/// <summary>
/// Backed by byte so a confirm status byte casts directly; values from APS and MAC layers share one
/// range and must stay distinct.
/// </summary>
public enum ZigbeeApsDeDataConfirmStatus : byte
{
	/* aps confirms */
	Success						= 0x00,	// ZB_APS_STATUS_SUCCESS
	/// <summary>
	/// Listed out of numeric order; the value, not the position, is what the radio reports.
	/// </summary>
	PartialSuccess				= 0x05,	// ZB_APS_DEF_PARTIAL_SUCCESS
	SecurityFail				= 0x07,	// ZB_APS_STATUS_SECURITY_FAIL

	ApsInvalidParameter			= 0x0A, // ZB_APS_STATUS_INVALID_PARAMETER
	/// <summary>
	/// Despite the name, this is the value reported when the network layer does not permit the
	/// send.
	/// </summary>
	ZbNotOnNetwork				= 0x04, // ZB_NWK_STATUS_NOT_PERMITTED
	ApsIllegalDevice			= 0x01, // SEC-1.0_profile
	ZbNoMem						= 0x02, // ZB_MEM_ERROR_PACKET_ALLOC
	ApsAsduTooLong				= 0xA0, // ZB_APS_STATUS_ASDU_TOO_LONG
	ApsIllegalRequest			= 0xA3, // ZB_APS_STATUS_ILLEGAL_REQUEST
	NoBoundDevice				= 0xA8, // ZB_APS_STATUS_NO_BOUND_DEVICE
	NoShortAddress				= 0xA9, // ZB_APS_STATUS_NO_SHORT_ADDRESS
	ApsTableFull				= 0xAE, // ZB_APS_STATUS_TABLE_FULL
	InvalidRequest				= 0xC3, // ZB_APS_STATUS_INVALID_REQUEST
	MaxFrameCounter				= 0xCC, // ZB_APS_STATUS_MAX_FRAM_COUNTER_REACH
	NoKey						= 0xCD, // ZB_APS_STATUS_NO_KEY
	BadCCMOutput				= 0xCE, // ZB_APS_STATUS_BAD_CCM_OUTPUT

	/* mac confirms */
	TransactionOverflow			= 0xF1, // Maximum number of pending transactions have been reached (ZB_MAC_TRANSACTION_OVERFLOW)
	TransactionExpired			= 0xF0, // Pending transaction has expired and data was not delivered (ZB_MAC_TRANSACTION_EXPIRE)
	ChannelAccessFailure		= 0xE1, // CSMA/CA algorithm reached MAX NB value. Channel is busy.
	InvalidGTS					= 0xE6, // GTS request could not be completed as the CAP would become too small.//Coord only
	UnavailableKey				= 0xF3, // An appropriate key is not available in the ACL //Security Only
	FrameTooLong				= 0xE5, // (MAC header + payload) exceed maximum packet size.
	FailedSecurityCheck			= 0xE4, //失败的安全检验//Security Only
	InvalidParameter			= 0xE8, // An invalid attribute or value was provided.
	NoAck						= 0xE9, // Ack failure.
}
