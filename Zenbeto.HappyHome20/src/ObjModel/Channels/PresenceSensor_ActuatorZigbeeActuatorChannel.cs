/*
 * Subtype adding nothing to ZigbeeGenericChannel; only its runtime type tells it apart.
 */
namespace Zenbeto.HappyHome20.ObjModel.Channels
{
    public class PresenceSensor_ActuatorZigbeeActuatorChannel : ZigbeeGenericChannel
    {
    }
}
