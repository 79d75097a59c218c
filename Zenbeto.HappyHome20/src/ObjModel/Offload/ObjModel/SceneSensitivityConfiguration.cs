/*
 * Flat settings record keyed by SceneId that pairs each display setting with an Alarm-prefixed
 * counterpart: message id, LED effect, text effect, brightness, color, visualization time and
 * message text.
 */
namespace Zenbeto.HappyHome20.ObjModel.Offload.ObjModel
{
    // SceneSensitivity
    public class SceneSensitivityConfiguration
    {
        public int SceneId { get; set; }
        public int AlarmIdMessage { get; set; }
        public int AlarmLedEffect { get; set; }
        public string AlarmMessage { get; set; }
        public int AlarmPBrightness { get; set; }
        public uint AlarmPColor { get; set; }
        public int AlarmTextEffect { get; set; }
        public int AlarmVisualizationTime { get; set; }
        public string DestAddress { get; set; }
        public int PBrightness { get; set; }
        public uint PColor { get; set; }
        public int VisualizationTime { get; set; }
        public int TextEffect { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// CheckAlarm is a plain flag; nothing in this class switches between the normal and Alarm
        /// fields.
        /// </summary>
        public bool CheckAlarm { get; set; }
        public int IdMessage { get; set; }
        public int LedEffect { get; set; }
        public string IeeeDeviceAlarm { get; set; }
    }
}
