/*
 * Names the four request and response directions between the MINIGW and VIRTUAL sides.
 */
namespace GW_Translator.Utils
{
    public enum BrokerMessageTypeEnum
    {
        MINIGW_TO_VIRTUAL_REQUEST,
        MINIGW_TO_VIRTUAL_RESPONSE,
        VIRTUAL_TO_MINIGW_REQUEST,
        VIRTUAL_TO_MINIGW_RESPONSE
    }
}
