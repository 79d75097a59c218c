/*
 * Holds three double components together in one mutable value type.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// Assignment copies all three fields, so editing a copy leaves the original unchanged.
    /// </summary>
    public struct XYZ
    {
        public double X;
        public double Y;
        public double Z;
    }
}
