/*
 * Entry action with an integer Delay and a cron string.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public class TimedAction : EntryAction
    {
        public int Delay { get; set; }
        public string Cron { get; set; }
    }
}
