using System;
using System.Collections.Generic;
using System.Text;

namespace CyvoDex
{
    public class AllScenes : Dictionary<byte, Scene>
    {
        /// <summary>
        /// Reads scene entries from a reply whose scene count sits at byte 4; each entry is 65
        /// bytes wide, a one-byte ID and a 64-byte name, starting at offset 5.
        /// </summary>
        public void AddByteArray(byte[] DataArrived)
        {
            var SceneCount = DataArrived[5 - 1];
            // Loops once per reported scene.
            for (var i = 0; i < SceneCount; i++)
            {
                var Scene = new Scene();
                Scene.SceneID = DataArrived[(i * 65) + 5];
                // Name i spans bytes 6 + 65*i up to 69 + 65*i; trailing NULs padding the field are
                // removed.
                Scene.Name = Encoding.UTF8.GetString(DataArrived, (i * 65) + 6, 64).TrimEnd('\0');
                this.Add(Scene.SceneID, Scene);
            }
        }


    }
}
