/*
 * Maps character codes from 0xE000 upward to SVG icon files in the icon folder, recolors them and
 * registers them as numbered resources in an XML document. addZalrizaIconToResources resolves the
 * source file through iconZalrizaIndexToFile, appends a Resource element, writes a filled copy
 * into the project directory and caches the result per code and color. The caller owns the cache
 * dictionary and the max_index counter and passes both by ref between calls. colorFromCommaString
 * turns "r,g,b" text into a Color.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ionic.Zip;
using System.Security.Cryptography;




namespace LordaLix
	{
    public partial class Open : Form
    {
        private string iconZalrizaIndexToFile(int index)
        {
            // Offsets below the base, including 0xE000 itself, skip every branch and fall back to
            // img_font1.svg; for example 0xE005 gives 5 and img_font6.svg.
            index -= 0xE000;
            if (index > 0)
            {                
                if (index <= 28) return "img_font" + (index + 1).ToString() + ".svg";
                else if (index == 29) return "img_font32.svg";
                else if (index == 30) return "img_font33.svg";
                else if (index == 31) return "img_font35.svg";
                else if (index <= 141) return "img_font" + (index + 4).ToString() + ".svg";
                else if (index == 142) return "img_font149.svg";
                else if (index == 143) return "img_font148.svg";
                else if (index == 144) return "img_font147.svg";
                else if (index == 145) return "img_font146.svg";
                else if (index == 146) return "img_font30.svg";
                else if (index == 159) return "img_font163.svg";
                else if (index >= 147) return "img_font" + (index + 3).ToString() + ".svg";
            }
            return "img_font1.svg";
        }
        private Open.ZalrizaIconFile addZalrizaIconToResources(System.Xml.XmlDocument doc, ref System.Xml.XmlNode resources, string proj_dir, int image_id, ref System.Collections.Generic.Dictionary<string, Open.ZalrizaIconFile> zalriza_icons, ref int max_index, System.Drawing.Color color)
        {
            Open.ZalrizaIconFile zalrizaIconFile = null;

            Console.WriteLine("Read the character index:" + (image_id - 0xE000).ToString());
            // The key joins the code and the ARGB value, so the same glyph in two colors becomes
            // two separate resource files.
            string index = image_id.ToString() + color.ToArgb().ToString();
            if (!zalriza_icons.ContainsKey(index))
            {
                zalrizaIconFile = new Open.ZalrizaIconFile();
                zalrizaIconFile.res_char = image_id - 0xDFFF;
                zalrizaIconFile.standard_color = true;
                // The shared counter is bumped before use, so resource numbers start one above the
                // max_index passed in.
                max_index++;
                zalrizaIconFile.res_index = max_index;
                zalrizaIconFile.file_name = "res" + zalrizaIconFile.res_index.ToString() + ".svg";
                zalrizaIconFile.source_full_file_name = zalriza_icon_path + Path.DirectorySeparatorChar + iconZalrizaIndexToFile(image_id);
                XmlElement xmlelement = doc.CreateElement("Resource");
                xmlelement.SetAttribute("index", zalrizaIconFile.res_index.ToString());
                xmlelement.SetAttribute("original_path", zalrizaIconFile.source_full_file_name);
                xmlelement.SetAttribute("file", zalrizaIconFile.file_name);
                // The element is appended before the SVG is loaded, so the resource entry stays
                // even if loading or writing fails below.
                resources.AppendChild(xmlelement);
                try
                {
                    Svg.SvgDocument doc2 = Svg.SvgDocument.Open(zalrizaIconFile.source_full_file_name);
                    if (doc2 != null)
                    {
                        Svg.SvgColourServer svgcolourServer = new Svg.SvgColourServer(color);
                        doc2.Fill = svgcolourServer;
                        // Width and height attributes are set only when the SVG declares both.
                        if (!doc2.Width.IsEmpty & !doc2.Height.IsEmpty)
                        {
                            zalrizaIconFile.Width = (int)doc2.Width.Value;
                            zalrizaIconFile.Height = (int)doc2.Height.Value;
                            xmlelement.SetAttribute("img_width", zalrizaIconFile.Width.ToString());
                            xmlelement.SetAttribute("img_height", zalrizaIconFile.Height.ToString());
                            resources.AppendChild(xmlelement);
                        }
                        // The recolored copy is saved under the numbered name, not the source
                        // name.
                        doc2.Write(proj_dir + Path.DirectorySeparatorChar + zalrizaIconFile.file_name);
                    }
                }
                catch
                {
                }
                // Failed loads are still cached, so later calls with the same key return this
                // entry without retrying.
                zalriza_icons.Add(index, zalrizaIconFile);
            }
            else
            {
                zalrizaIconFile = zalriza_icons[index];
            }
            return zalrizaIconFile;
        }
        private Color colorFromCommaString(string color)
        {
            string[] rgb = color.Split(',');
            if (rgb.Length != 3)
            {
                // Input such as "255,128,0" passes; two or four parts end here.
                throw new Exception("Array must have a length of 3.");
            }
            byte red = Convert.ToByte(rgb[0]);
            byte green = Convert.ToByte(rgb[1]);
            byte blue = Convert.ToByte(rgb[2]);
            // This overload gives an opaque color, alpha 255; a part that is not a number from 0
            // to 255 makes Convert.ToByte throw first.
            return Color.FromArgb(red, green, blue);
        }        
    }
}
