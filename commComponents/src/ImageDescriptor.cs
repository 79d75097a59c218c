/*
 * Plain mutable holder of two strings and a System.Drawing.Size, no logic.
 */
using System;
using System.Drawing;

namespace commComponents
{
    public class ImageDescriptor
    {
        public String original_file;
        public Size img_size;
        public String file_prj;
    }
}
