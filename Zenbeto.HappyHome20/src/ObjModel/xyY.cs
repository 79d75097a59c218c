namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// Field order is yy, xx, YY; a positional initializer or serializer relying on order will see
    /// y before x.
    /// </summary>
    public struct xyY
    {
        //Definisce la risposta del colore.
        public double yy;
        public double xx;
        public double YY;
    }
}
