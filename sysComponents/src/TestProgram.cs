/*
 * Round-trips text through zlib compression and Base64. Encode turns a string into UTF-8 bytes,
 * compresses them at the highest level and returns Base64 text, while Decode undoes those steps in
 * reverse order. Main feeds Decode a Base64 literal and Encode a JSON literal. Both helpers build
 * their streams over in-memory buffers, and because they share UTF-8 and the zlib format,
 * Decode(Encode(s)) gives back s.
 */
using System;

namespace sysComponents
{
    /// <summary>
    /// Entry class with only static members; nothing is kept between calls.
    /// </summary>
    class TestProgram
    {
        /// <summary>
        /// STAThread puts the main thread in a single-threaded apartment, which Windows Forms
        /// requires of a thread that shows forms.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The literal is Base64 broken by CR LF pairs; Convert.FromBase64String skips white
            // space, so the line breaks need no removal before Decode.
            string all = "eNq9VlFX6jgQ/iucPvjkcijuvbC+IQKyCihUrvd6PJzYpjSSJpikqIg/Zn/L/rGdaY\r\nvlIkpxd+9Tm5nJfDPzTZK5fraYZx1ap54QrZNWObq8P7qfToLmDyHpg7VvmacpBT1xDZOi6NEZc6kuolQXz9qtEwdtFGFGW4fXb8xiRbEner4Pdpu1R4qNAyOo1tbNviVICHjPlkd9EnHThWXs+YyE00xv1SOXCQI+BXMn4tUocmlhqphw2ZRwat287Fs\r\nPjPM+nUplBoYY2GtURPetJIi28CWihUREPoQXKarAuxMwMRGP4D6UHuUgQfgCik9jcfAwpEpDMqCyiyWQ6DUJILuRNjI8JoYgBIvrzEeJMfxWf4//Rv4tLr7AYkYQqvo1+U0VlYwEPvKsl5f9lLLZ1UV3fj70h6XW2cXwrjr9zu4OxlsoOzprd48HeTib\r\nUlHnUtN3eetLqCcm/AFrgyAyBkq6Qhx81BviUukHfBFjFLuNDNo/WxKiO2aKxoGhg8tzxNDRFDfqYzpWFC19wjXN5OdUuVSYpU+VZpCa94kYx1msyTsMIEpvzDvk0Tq0qyVgZNduSsvyXzSUDuKOSjnXAaLMcEsp6yi79FNL2aXKShsF0gl+VDynPSk/q\r\nC+9o+ZRe9KqbWkj56TR7/QGTi3P8XdoOAV2sRx1KYyS/N2e6kCBPrwGnICqUGogYqWnBoRLY+R6Uy3FubvKZIFeCmaaUl1eYctijpnqtU1CJpxAUR1I7tUp1yzScZ+E5PGt3C6VIAwyI4yTW06TRA+vn5c5ZIkV3UBJEWcDqhHQFq2YjvSTkOIpjE8N2p\r\nnlPokV4RAceGPGesHzQI1hYpzsThejFBAjKPa61qvVKtJStALWgaaO79SfQbCPNnkeuAH1Ik693ADYJlKx+XxDKpiMVB5V4C851Ij7tnSAMKM5KodNIAtoLTnZrW5DhCj2ms3ciQ3gsjIkR+ES1yeNmtPutnK77zPtEu6BC7GhcO+h1Hu9s51QiO9D9d+\r\nD+YifJhFFqEHcCtuIGVIuXWZIYYgwu3IzS3b//VfhlmhNcie3vm97EbMdIfXYZ5CSfbsgEW4+AxRv25WvWmQknPgcjMFpl59jC3GSW+V/uISWSexQMEyBFghsCuGdh/sLH81lP25Sby/qze6zQXab/bvxIH2+4+cB7JNpwcTDAsCPDO6zq0l5klXZXq7S\r\nOaGMxq4MfVygzngoL8cPLczs8H8A/76CcOEf51mfCC8OwLIXa6dqb69cWSzWDsDeHgwqq1LsVhBWS4sFuKMCH8tR8iKOIJQQQpO3d3F0OODICIKVahRQYhL9UnuwMuP8dhF9Cy9O51eN+h9d0Wk/3otKZduoPKg3uo0c480ARkr6wcySzSmXGltpbUzJP\r\nZ1oxOnTGdIORXk9t5t51y72VMpKOiq6wH5WlN7Mdu/pV/Jno96ZzO8rx+PJ6XntlxcFDH91SWx7tSY21OTmHyjuMHM=";

            // A JSON array of five device descriptions (a light, blinds, a thermostat and two
            // scenes), each with id, type, traits, name and customData fields; tabs serve as
            // indentation and are kept as part of the text that Encode compresses.
            string all3 = "[\t{\t\t\"id\": \"KdnnGHG2uUqBqpkhFZnoew\",\t\t\"type\": \"action.devices.types.LIGHT\",\t\t\"traits\": [\t\t\t\"action.devices.traits.OnOff\",\t\t\t\"action.devices.traits.Brightness\"\t\t],\t\t\"name\": {\t\t\t\"defaultNames\": [\t\t\t\t\"Lamp\"\t\t\t],\t\t\t\"name\": \"Cucina\",\t\t\t\"nicknames\": [\t\t\t\t\"Luce principale\"\t\t\t]\t\t},\t\t\"willReportState\": true,\t\t\"deviceInfo\": {\t\t\t\"manufacturer\": \"Elrivex\",\t\t\t\"model\": \"Lamp ElriVex\",\t\t\t\"hwVersion\": \"1.0\",\t\t\t\"swVersion\": \"1.0\"\t\t},\t\t\"customData\": {\t\t\t\"iid\": \"l_0\",\t\t\t\"sw\": \"84\",\t\t\t\"sw_fb\": \"85\",\t\t\t\"val\": \"86\",\t\t\t\"val_fb\": \"87\",\t\t\t\"type\": \"l_d\"\t\t}\t},\t{\t\t\"id\": \"vXQNzPVfV0GLQVj8pYij3g\",\t\t\"type\": \"action.devices.types.BLINDS\",\t\t\"traits\": [\t\t\t\"action.devices.traits.OpenClose\",\t\t\t\"action.devices.traits.Rotation\"\t\t],\t\t\"name\": {\t\t\t\"defaultNames\": [\t\t\t\t\"Shutter\"\t\t\t],\t\t\t\"name\": \"Camera\",\t\t\t\"nicknames\": [\t\t\t\t\"Camera\"\t\t\t]\t\t},\t\t\"willReportState\": true,\t\t\"attributes\": {\t\t\t\"supportsDegrees\": false,\t\t\t\"supportsPercent\": true,\t\t\t\"rotationDegreesRange\": {\t\t\t\t\"rotationDegreesMin\": 0,\t\t\t\t\"rotationDegreesMax\": 180\t\t\t}\t\t},\t\t\"deviceInfo\": {\t\t\t\"manufacturer\": \"Elrivex\",\t\t\t\"model\": \"Shutter ElriVex\",\t\t\t\"hwVersion\": \"1.0\",\t\t\t\"swVersion\": \"1.0\"\t\t},\t\t\"customData\": {\t\t\t\"iid\": \"sh_0\",\t\t\t\"type\": \"sh\",\t\t\t\"mv\": \"105\",\t\t\t\"val\": \"106\",\t\t\t\"val_fb\": \"107\"\t\t}\t},\t{\t\t\"id\": \"hoThZ7dTIk2wr5OBFBIkGA\",\t\t\"type\": \"action.devices.types.THERMOSTAT\",\t\t\"traits\": [\t\t\t\"action.devices.traits.TemperatureControl\",\t\t\t\"action.devices.traits.Modes\"\t\t],\t\t\"name\": {\t\t\t\"defaultNames\": [\t\t\t\t\"Thermostat\"\t\t\t],\t\t\t\"name\": \"Salotto\",\t\t\t\"nicknames\": [\t\t\t\t\"Salotto\"\t\t\t]\t\t},\t\t\"willReportState\": true,\t\t\"attributes\": {\t\t\t\"temperatureUnitForUX\": \"C\",\t\t\t\"temperatureRange\": {\t\t\t\t\"minThresholdCelsius\": 0,\t\t\t\t\"maxThresholdCelsius\": 100\t\t\t},\t\t\t\"availableModes\": [\t\t\t\t{\t\t\t\t\t\"name\": \"Thermostat.chrono\",\t\t\t\t\t\"name_values\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"name_synonym\": [\t\t\t\t\t\t\t\t\"Cronotermostato\"\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"settings\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Mode.ON\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Manuale\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Mode.Scheduled\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Temporizzato\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"ordered\": false\t\t\t\t},\t\t\t\t{\t\t\t\t\t\"name\": \"Thermostat.valve\",\t\t\t\t\t\"name_values\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"name_synonym\": [\t\t\t\t\t\t\t\t\"Stato valvola\"\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"settings\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Valve.OFF\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Spenta\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Valve.HEATING\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Riscaldamento\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Valve.COOLING\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Raffreddamento\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"ordered\": false\t\t\t\t},\t\t\t\t{\t\t\t\t\t\"name\": \"Fan.Speed\",\t\t\t\t\t\"name_values\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"name_synonym\": [\t\t\t\t\t\t\t\t\"Velocita Ventola\"\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"settings\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"velocitá bassa\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"velocitá bassa\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"velocitá media\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"velocitá media\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"velocitá alta\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"velocitá alta\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"ordered\": false\t\t\t\t},\t\t\t\t{\t\t\t\t\t\"name\": \"Fan.AutoMan\",\t\t\t\t\t\"name_values\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"name_synonym\": [\t\t\t\t\t\t\t\t\"Modo Ventola\"\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"settings\": [\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Fan.Manual\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"Manuale\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t},\t\t\t\t\t\t{\t\t\t\t\t\t\t\"setting_name\": \"Fan.Auto\",\t\t\t\t\t\t\t\"setting_values\": [\t\t\t\t\t\t\t\t{\t\t\t\t\t\t\t\t\t\"setting_synonym\": [\t\t\t\t\t\t\t\t\t\t\"ventole automatiche\",\t\t\t\t\t\t\t\t\t\t\"velocita ventole automatiche\"\t\t\t\t\t\t\t\t\t],\t\t\t\t\t\t\t\t\t\"lang\": \"it\"\t\t\t\t\t\t\t\t}\t\t\t\t\t\t\t]\t\t\t\t\t\t}\t\t\t\t\t],\t\t\t\t\t\"ordered\": false\t\t\t\t}\t\t\t]\t\t},\t\t\"deviceInfo\": {\t\t\t\"manufacturer\": \"Elrivex\",\t\t\t\"model\": \"Thermostat ElriVex\",\t\t\t\"hwVersion\": \"1.0\",\t\t\t\"swVersion\": \"1.0\"\t\t},\t\t\"customData\": {\t\t\t\"type\": \"termo\",\t\t\t\"iid\": \"t_0\",\t\t\t\"act_t\": \"118\",\t\t\t\"set_t\": \"121\",\t\t\t\"set_t_fb\": \"120\",\t\t\t\"comf\": \"1\",\t\t\t\"stdb\": \"2\",\t\t\t\"night\": \"3\",\t\t\t\"frost\": \"4\",\t\t\t\"fandata\": \"1|velocitá bassa&&27||velocitá media&&105||velocitá alta&&180||\",\t\t\t\"enable_chrono_comm_fbobj\": \"125\",\t\t\t\"out_for_heat_comm_obj\": \"123\"\t\t}\t},\t{\t\t\"id\": \"-QuWmQKzXEC9NnMIxqn77g\",\t\t\"type\": \"action.devices.types.SCENE\",\t\t\"traits\": [\t\t\t\"action.devices.traits.Scene\"\t\t],\t\t\"name\": {\t\t\t\"defaultNames\": [],\t\t\t\"name\": \"Uscita\",\t\t\t\"nicknames\": []\t\t},\t\t\"willReportState\": true,\t\t\"attributes\": {\t\t\t\"sceneReversible\": false\t\t},\t\t\"customData\": {\t\t\t\"type\": \"sc\",\t\t\t\"m\": \"4\",\t\t\t\"iid\": \"sc_0\"\t\t}\t},\t{\t\t\"id\": \"Ov1cqe6aJECMkzq7DgkKPA\",\t\t\"type\": \"action.devices.types.SCENE\",\t\t\"traits\": [\t\t\t\"action.devices.traits.Scene\"\t\t],\t\t\"name\": {\t\t\t\"defaultNames\": [],\t\t\t\"name\": \"cena\",\t\t\t\"nicknames\": []\t\t},\t\t\"willReportState\": true,\t\t\"attributes\": {\t\t\t\"sceneReversible\": false\t\t},\t\t\"customData\": {\t\t\t\"type\": \"sc\",\t\t\t\"m\": \"11\",\t\t\t\"iid\": \"sc_1\"\t\t}\t}]";

            // Decode runs first, so malformed Base64 or zlib data in that literal throws before
            // Encode is reached.
            Decode(all); //decompress the base64 project
            // Encode accepts any string, including the tabs and accented characters above, since
            // UTF-8 can represent every character.
            Encode(all3);
        }

        /// <summary>
        /// Compresses a string and returns it as Base64. The result is never empty, because even ""
        /// yields a zlib header and trailer. Output length is 4 * ceil(n / 3) characters for n
        /// compressed bytes; for example, 10 bytes give 16 characters. A null argument throws from
        /// GetBytes.
        /// </summary>
        public static string Encode(string res) {

            // UTF-8 is used so that Decode, which reads with the same encoding, restores the exact
            // characters; "á" is one character but becomes two bytes, 0xC3 0xA1.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(res);
            using (System.IO.MemoryStream outputStream = new System.IO.MemoryStream()) {
                // Level9 is the strongest zlib setting; the final true leaves outputStream open
                // when the zlib stream is closed, so the outer using remains its only owner.
                using (Ionic.Zlib.ZlibStream outZip = new Ionic.Zlib.ZlibStream(outputStream, Ionic.Zlib.CompressionMode.Compress, Ionic.Zlib.CompressionLevel.Level9, true)) {
                    outZip.Write(buffer, 0, buffer.Length);
                    // Closing writes the last compressed block and the zlib trailer into
                    // outputStream; reading the buffer before this point would give truncated
                    // data.
                    outZip.Close();
                }
                // ToArray runs after the inner using has ended, so it sees the complete compressed
                // stream.
                res = Convert.ToBase64String(outputStream.ToArray());

                outputStream.Close();
            }

            return res;
        }

        /// <summary>
        /// Undoes Encode: Base64 to bytes, zlib inflate, then UTF-8 text. Invalid Base64 makes
        /// FromBase64String throw FormatException, and null throws ArgumentNullException, before
        /// any stream is opened.
        /// </summary>
        public static string Decode(string res) {

            //decode the raw string (base64) to a byte[]
            byte[] decoded = Convert.FromBase64String(res);

            //decompress and extract it to a string
            string decompressed = null;
            // Wraps the decoded bytes so the zlib stream can read them from the start of the array
            // to its end.
            using (System.IO.MemoryStream inputStream = new System.IO.MemoryStream(decoded)) {
                // In Decompress mode the stream reads compressed bytes from inputStream and yields
                // inflated ones; the true again keeps inputStream open when this stream closes.
                using (Ionic.Zlib.ZlibStream inZip = new Ionic.Zlib.ZlibStream(inputStream, Ionic.Zlib.CompressionMode.Decompress, Ionic.Zlib.CompressionLevel.Level9, true)) {

                    // Read the stream to a string
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(inZip, System.Text.Encoding.UTF8)) {
                        // ReadToEnd pulls every inflated byte and decodes it as UTF-8 into one
                        // string held wholly in memory; content produced by Encode("") comes back
                        // as "".
                        decompressed = sr.ReadToEnd();

                        sr.Close();
                    }

                    inZip.Close();
                }

                inputStream.Close();
            }

            // For input produced by Encode the returned text equals the string that was encoded,
            // tabs and accented characters included.
            return decompressed;
        }


    }
}
