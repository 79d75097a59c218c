/*
 * Action with a sunset-or-sunrise flag and an integer delay.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public class SunsetSunriseAction : Action
    {
        public bool Sunset { get; set; }
        public int Delay { get; set; }
    }
}
