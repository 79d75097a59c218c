using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using static Utils.Utilities;

namespace sysComponents
{
    public enum BatterylessSize
    {
        /// <summary>
        /// Each value equals its button count, so casting to int gives the number of buttons.
        /// </summary>
        TwoButtons = 2,
        FourButtons = 4
    }
    interface ButtonInterface
    {
        void EnableSelection(bool enabled);

        void Reset();

        void SetText(string txt);

        void SetCommand(string cmd);

        void SetImage(System.Drawing.Image img);

        void DisableButton();
    }


}
