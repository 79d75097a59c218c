using System;
using System.Collections.Generic;
using System.Text;

namespace CyvoDex
{
    public class AllScenes : Dictionary<byte, Scene>
    {
        /// <summary>
        /// Reads scene entries from a reply whose scene count sits at byte 4; each name field is 65
        /// bytes wide, starting at offset 8.
        /// </summary>
        public void AddByteArray(byte[] DataArrived)
        {
            var SceneCount = DataArrived[5 - 1];
            // Loops count minus one times, so a count of 0 or 1 adds nothing.
            for (var i = 0; i < SceneCount - 1; i++)
            {
                var Scene = new Scene();
                // Every entry takes its ID from the same byte 5, so a second pass adds a duplicate
                // key and Dictionary.Add throws.
                Scene.SceneID = DataArrived[5];
                // Name i spans bytes 8 + 65*i up to 72 + 65*i; trailing NULs padding the field are
                // removed.
                Scene.Name = Encoding.UTF8.GetString(DataArrived, (i * 65) + 8, 65).TrimEnd('\0');
                this.Add(Scene.SceneID, Scene);
            }
        }


    }
}
