/*
 * Enumerates two heat control algorithm choices.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public enum HeatControlAlgorithmType
    {
        /// <summary>
        /// Declared first, so it is value zero and the default.
        /// </summary>
        Two_points_on_off,
        PI_PWM
    }
}
