/*
 * Offers test helpers for data formats and devices. Parse runs a DataFormat's ParseAndConvert on
 * sample input and turns the outcome into a readable line. The GET, POST and PUT helpers send a
 * request to an IVirtualDevice's URL through Utilities, using the device's Timeout, and return
 * either the response text or the error text. Each request helper chooses credentials from the
 * device's UseCredentials flag and passes empty user name and password otherwise.
 * POST_GetContentType maps a selected format label to a Content-Type value.
 */
using System;
using System.Net;
using Utils;

namespace commComponents.DataFormat
{
    public static class DataTester
    {
        /// <summary>
        /// On success, the converted value is shown with its runtime type; for example, an int 42
        /// yields "42 [System.Int32]". On failure, the out value is inspected to tell what went
        /// wrong.
        /// </summary>
        public static string Parse(string input, DataFormat dataFormat)
        {
            object output;
            if (dataFormat.ParseAndConvert(input, out output))
            {
                return output + " [" + output.GetType() + "]";
            }
            else
            {
                // A failure carrying an Exception reports its message, a null out value is read as
                // a path not found, and any other value gets a fixed message.
                Exception e = output as Exception;

                if (e != null)                          // Is it an exception instance?
                {
                    return "exception: " + e.Message;
                }
                if (output == null)                     // Apparently, the path was not found
                {
                    return "error: entered path was not found";
                }
                return "throw not implemented exception";
            }
        }

        /// <summary>
        /// Effectue la requete GET complete avec Utilities.
        /// </summary>
        /// <param name="iVirtualDeviceInfo">IVirtualDevice</param>
        /// <param name="parameterizedAddress">Description de la requete.</param>
        /// <returns></returns>
        public static string GET_Simulate(IVirtualDevice iVirtualDeviceInfo, string parameterizedAddress)
        {
            // The query is appended only when parameters are given: ".../state" with "id=3" gives
            // ".../state?id=3", while a null or empty string leaves the URL unchanged.
            var url = iVirtualDeviceInfo.Url;

            if (!string.IsNullOrEmpty(parameterizedAddress))
            {
                url += "?" + parameterizedAddress;
            }

            string callReturn;

            if (iVirtualDeviceInfo.UseCredentials)
            {
                // A null result means the call failed, so the error text from the out parameter is
                // returned instead. Callers always get a string and cannot tell a response from an
                // error by its type.
                var result = Utilities.HttpGet(url, iVirtualDeviceInfo.Username, iVirtualDeviceInfo.Password, iVirtualDeviceInfo.Timeout, out string error);
                return result != null ? result : error;
            }
            else
            {
                // Without credentials, empty strings are passed for the user name and password.
                var result = Utilities.HttpGet(url, "", "", iVirtualDeviceInfo.Timeout, out callReturn);
                return result != null ? result : callReturn;
            }
        }



        /// <summary>
        /// Effectue la requete POST complete avec Utilities.
        /// </summary>
        /// <param name="iVirtualDeviceInfo">IVirtualDevice</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="content">Description de la requete.</param>
        /// <returns></returns>
        public static string POST_Simulate(IVirtualDevice iVirtualDeviceInfo, string contentType, string content)
        {
            // POST sends the content to the device URL as is, with no query string added, and
            // returns the error text when the result is null.
            if (iVirtualDeviceInfo.UseCredentials)
            {
                var result = Utilities.HttpPost(iVirtualDeviceInfo.Url, iVirtualDeviceInfo.Username, iVirtualDeviceInfo.Password, iVirtualDeviceInfo.Timeout, false, content, contentType, out string _callReturn);
                return result != null ? result : _callReturn;
            }
            else
            {
                var result = Utilities.HttpPost(iVirtualDeviceInfo.Url, "", "", iVirtualDeviceInfo.Timeout, false, content, contentType, out string _callReturn);
                return result != null ? result : _callReturn;
            }
        }

        /// <summary>
        /// Effectue la requete PUT complete avec Utilities.
        /// </summary>
        /// <param name="iVirtualDeviceInfo">IVirtualDevice</param>
        /// <param name="contentType">Content-Type</param>
        /// <param name="content">Description de la requete.</param>
        /// <returns></returns>
        public static string PUT_Simulate(IVirtualDevice iVirtualDeviceInfo, string contentType, string content)
        {
            if (iVirtualDeviceInfo.UseCredentials)
            {
                // PUT mirrors POST, with a null CookieContainer, so no cookies are supplied.
                var result = Utilities.HttpPut(iVirtualDeviceInfo.Url, iVirtualDeviceInfo.Username, iVirtualDeviceInfo.Password, iVirtualDeviceInfo.Timeout, false, content, contentType, (CookieContainer)null, out string _callReturn);
                return result != null ? result : _callReturn;
            }
            else
            {
                var result = Utilities.HttpPut(iVirtualDeviceInfo.Url, "", "", iVirtualDeviceInfo.Timeout, false, content, contentType, (CookieContainer)null, out string _callReturn);
                return result != null ? result : _callReturn;
            }
        }

        /// <summary>
        /// Return Content-Type fot POST Method.
        /// </summary>
        /// <param name="selectedItem">Content-Type choise.</param>
        /// <returns></returns>
        public static string POST_GetContentType(object selectedItem)
        {
            // Matching is exact and case-sensitive on the item's ToString text, so "Json" or
            // "String" falls back to text/plain. A null selectedItem throws here.
            if (selectedItem.ToString() == "JSON")
                return "application/json";
            else if (selectedItem.ToString() == "XML")
                return "application/xml";
            else if (selectedItem.ToString() == "Parameters")
                return "application/x-www-form-urlencoded";
            else
                return "text/plain";
        }
    }
}
