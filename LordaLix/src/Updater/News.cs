/*
 * Defines the XML shape of a news report: a Report root holding News items, each with About
 * entries (name, description and a lang attribute) and a base64 image. Report.DeserializeObject
 * reads the whole tree from a file and falls back to an empty Report when the file is absent or
 * cannot be parsed. The constructors fill the collections and strings with empty values, so a new
 * object has no null members until deserialization overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace LordaLix.Updater
{
    [XmlRoot(ElementName = "About")]
    public class About
    {
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Stored as an attribute on the About element, not as a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "lang")]
        public string Lang { get; set; }

        public About()
        {
            Name = string.Empty;
            Description = string.Empty;
            Lang = string.Empty;
        }
    }

    [XmlRoot(ElementName = "News")]
    public class News
    {
        /// <summary>
        /// XmlElement on a list makes each About a direct repeated child of News, with no wrapping
        /// element.
        /// </summary>
        [XmlElement(ElementName = "About")]
        public List<About> About { get; set; }

        [XmlElement(ElementName = "Image")]
        public string ImageAsStringBase64 { get; set; }

        public News()
        {
            About = new List<About>();
            ImageAsStringBase64 = string.Empty;
        }

        public Bitmap GetBitmap()
        {
            // Decodes the base64 text and copies the image into a new Bitmap before the stream and
            // the first image are disposed; Image.FromStream needs its stream kept open, so the
            // copy is what lets the result outlive it.
            using (var ms = new MemoryStream(Convert.FromBase64String(ImageAsStringBase64)))
            using (Image returnImage = Image.FromStream(ms))
            {
                return new Bitmap(returnImage);
            }
        }

        private Size GetSizeKeepingAspectRatio(Image image)
        {
            // Caps images at 500 wide or 200 high, checking width first: 1000x300 becomes 500x150,
            // while 300x400 becomes 150x200 through the height branch.
            if (image.Size.Width <= 500 && image.Size.Height <= 200)
            {
                return image.Size;
            }

            if (image.Size.Width  > 500)
            {
                var pWidth = 500;
                var pHeight = (500 * image.Size.Height) / image.Size.Width;
                return new Size(pWidth, pHeight);
            }
            
            if (image.Size.Height  > 200)
            {
                var pHeight = 200;
                var pWidth = (image.Size.Width * pHeight) / image.Size.Height;
                return new Size(pWidth, pHeight);
            }

            return new Size();
        }
    }


    [XmlRoot(ElementName = "Report")]
    public class Report
    {
        [XmlElement(ElementName = "News")]
        public List<News> News { get; set; }

        /// <summary>
        /// Has no XML attribute and is not public, so XmlSerializer skips it and it stays false
        /// after loading.
        /// </summary>
        internal bool NeedNotify { get; set; }

        public Report()
        {
            News = new List<News>();
        }

        internal static Report DeserializeObject(string fileName)
        {
            if (File.Exists(fileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Report));
                // The stream is opened outside the try, so only parse errors fall back to an empty
                // Report; an error while opening the file still propagates.
                using (Stream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        return (Report)serializer.Deserialize(reader);
                    }
                    catch
                    {
                        return new Report();
                    }
                }

                
            }

            return new Report();
        }

        internal bool ContainsNews()
        {
            // Treats a null list the same as an empty one, as having no news.
            if (News != null && News.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
