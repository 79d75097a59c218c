/*
 * Checks a name for characters unusable in file names or paths, plus space and '@', less any
 * caller-supplied exclusions, and optionally for XML punctuation and XML element-name rules.
 * IsValid returns null for a null or empty value, false with a formatted message and the offending
 * characters, or true; TryValidate builds on it, replacing each offending character with '_' and
 * reporting success for both true and false results.
 */
using commComponents.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace commComponents
{
    public class FileSystemFilePathValidator
    {
        private string _value;
        private IEnumerable<char> _invalidChars;
        private IEnumerable<char> _toEscapeXmlChars;
        private bool IsXmlContent { get; }
        private bool IsXmlElementName { get; }

        public FileSystemFilePathValidator(bool isXmlContent, bool isXmlElementName, string value, IEnumerable<char> excludes)
        {
            this.IsXmlContent = isXmlContent;
            this.IsXmlElementName = isXmlElementName;
            this._value = value;
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            char[] invalidPathChars = Path.GetInvalidPathChars();
            // Union and Except are deferred, so each Contains call in IsValid walks this combined
            // sequence again.
            this._invalidChars = new char[2]
            {
        ' ',
        '@'
            }.Union(invalidFileNameChars).Union(invalidPathChars);
            this._invalidChars = this._invalidChars.Except(excludes);
            this._toEscapeXmlChars = new char[7]
            {
        ',',
        '.',
        '&',
        '<',
        '>',
        '\'',
        '"'
            };
        }

        /// <summary>
        /// Validates a string
        /// </summary>
        /// <param name="errorMessage">contains an error message if returned value is false</param>
        /// <param name="illegalCharArray">returns array of illegal unicode chars if returned value is false</param>
        /// <returns>false when tested string is not valid</returns>
        public bool? IsValid(out string errorMessage, out char[] illegalCharArray)
        {
            errorMessage = string.Empty;
            illegalCharArray = new char[0];
            bool? nullable = new bool?(true);
            List<char> charList = new List<char>();

            if (string.IsNullOrEmpty(this._value))
            {
                errorMessage = strings.FileSystemFilePathValidatorInvalidNameEmpty;
                nullable = new bool?();
                return nullable;
            }

            foreach (char key in this._value)
            {
                if (this._invalidChars.Contains(key))
                {
                    nullable = new bool?(false);
                    // Each occurrence is recorded, so repeated characters appear repeatedly; with
                    // XML content on, '<', '>' and '"' can be recorded by both loops on Windows,
                    // where they are also invalid file-name characters.
                    errorMessage = errorMessage + string.Format("{0}-", key);
                    charList.Add(key);
                }
            }

            if (this.IsXmlContent)
            {
                foreach (char xmlChar in this._value)
                {
                    if (this._toEscapeXmlChars.Contains(xmlChar))
                    {
                        nullable = new bool?(false);
                        errorMessage = errorMessage + string.Format("{0}-", xmlChar);
                        charList.Add(xmlChar);
                    }
                }
            }

            if (this.IsXmlElementName)
            {
                XmlDocument xmlDocument = new XmlDocument();
                try
                {
                    xmlDocument.CreateElement(_value);
                }
                catch (XmlException ex)
                {
                    nullable = new bool?(false);
                    // Takes the first character of the text after the first single quote in the
                    // exception message.
                    char char1 = ex.Message.Split('\'').ElementAtOrDefault(1).FirstOrDefault();
                    errorMessage = errorMessage + string.Format("{0}-", char1);
                    charList.Add(char1);
                }
            }
            bool? nullable1 = nullable;
            bool flag = false;

            if (nullable1.GetValueOrDefault() == flag && nullable1.HasValue)
            {
                // Example: for "a b@" the loop builds " -@-"; the trailing dash is cut to give "
                // -@" before it is formatted with the value.
                errorMessage = errorMessage.Substring(0, errorMessage.Length - 1);
                errorMessage = string.Format(strings.FileSystemFilePathValidatorInvalidChars, this._value, errorMessage);
                illegalCharArray = charList.ToArray();
            }
            return nullable;
        }

        public bool TryValidate(out string valid, out string message)
        {
            char[] illegalCharArray;
            bool? nullable = this.IsValid(out message, out illegalCharArray);

            // True maps to the value unchanged; GetValueOrDefault is false for both false and
            // null, which the next test separates.
            if (nullable.GetValueOrDefault())
            {
                valid = this._value;
                return true;
            }
            bool? nullable1 = nullable;
            bool flag = false;
            
            if (nullable1.GetValueOrDefault() == flag && nullable1.HasValue)
            {
                valid = this._value;

                // Chars convert to int implicitly and back here; each illegal character,
                // duplicates included, is replaced throughout the string.
                foreach (int index in illegalCharArray)
                    valid = valid.Replace((char)index, '_');
                
                message = string.Format(strings.FileSystemFilePathValidatorSuccessfullyReplaced, new string(illegalCharArray));
                return true;
            }
            // Only the null result for an empty value ends here, leaving the message set by
            // IsValid.
            valid = string.Empty;
            return false;
        }
    }
}
