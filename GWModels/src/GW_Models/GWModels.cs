/*
 * Loads device model descriptors from JSON files in a folder next to the executing assembly into a
 * static cache keyed by model name, and reads per-endpoint alarm lists from a separate alarms
 * file. ReadAllModels should run first, because it clears the cache and sets the shared folder
 * path that getModel, getModelAlarms and WriteModelAlarms read. getModel serves cached models and
 * loads a missing one on demand by building its descriptor file name. Most failures are written to
 * the console, and the caller gets null or an empty list instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GW_Translator.ModelDescriptors;
using System.Reflection;
using System.Text.Json;
using System.IO;

namespace GW_Models
{
    public class GWModels
    {

        /// <summary>
        /// Shared cache of deserialized models. ReadAllModels and getModel fill it on demand, and
        /// getAllModelNames and WriteModelAlarms read it.
        /// </summary>
        private static Dictionary<string, Model> models = new Dictionary<string, Model>();

        /// <summary>
        /// Holds the contents of the alarms file. It is loaded on the first getModelAlarms call and
        /// kept for the life of the process.
        /// </summary>
        private static AlarmModel modelAlarms;

        public static string modelPath = "alsavan_devices_model/model/JSONs";

        /// <summary>
        /// Set by ReadAllModels. Until that call it stays empty, so directory lookups through it
        /// fail and their callers log the error or throw.
        /// </summary>
        private static string path = "";

        public static void ReadAllModels(string rel_path = null)
        {
            try
            {
                // Clearing first means a reload drops models whose files are gone, and the cache
                // stays empty if the folder can't be read.
                models.Clear();
                path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), modelPath);
                if (string.IsNullOrEmpty(rel_path) == false)
                {
                    // A non-empty rel_path replaces modelPath; it is not appended to it.
                    path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), rel_path);
                }
                Console.Write("Path is use for models: " + path);
                string[] descriptorFiles = Directory.GetFiles(path, "phixdescr" + "*");
                foreach (string f in descriptorFiles)
                {
                    // Each file catches its own errors, so one bad descriptor does not stop the
                    // rest from loading.
                    ReadModelFromFile(f);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void ReadModelFromFile(string fileName)
        {
            // The key is what follows the 15 characters that start at the phixdescr prefix, which
            // is the same prefix length ReadModelFromModelName builds. The next line then cuts the
            // 5-character ".json" suffix, so a name ending in that prefix plus "ab_c.json" gives
            // the key "ab_c".
            string modelName = fileName.Substring( fileName.IndexOf("phixdescr") + 15);
            modelName = modelName.Substring(0,modelName.Length- 5);
            try
            {

                Model m = JsonSerializer.Deserialize<Model>(GenerateStreamFromString(File.ReadAllText(fileName)));

                // A duplicate key makes Add throw; the catch logs it, and the model already stored
                // stays.
                models.Add(modelName, m);
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to load model " + modelName + " " + ex.Message);
            }
        }

        private static Model ReadModelFromModelName(string modelName)
        {
            // Dashes in the requested name become underscores in the file name, but the cache key
            // keeps the name as it was given.
            string modelFile = @"phixdescr-1994-" + modelName.Replace("-", "_") + ".json";
            try
            {                 
                string[] descriptorPath = Directory.GetFiles(path, modelFile);    //FolderPath = relative or absolute path of your folder
                // When no file matches, indexing the empty array throws and the catch returns
                // null.
                Model m = JsonSerializer.Deserialize<Model>(GenerateStreamFromString(File.ReadAllText(descriptorPath[0])));
                models.Add(modelName, m);
                
                return m;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to load model " + modelName + " " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Returns the first phixdevice file whose name contains the model name, with dashes turned
        /// into underscores, as a stream. It returns null when nothing matches or the folder can't
        /// be read. It works out its own folder and leaves the shared path unchanged.
        /// </summary>
        public static Stream ReadPhixDevice(string modelName, string rel_path = null)
        {
            try
            {
                string pathInternal = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), modelPath);
                if (string.IsNullOrEmpty(rel_path) == false)
                {
                    pathInternal = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), rel_path);
                }
            
                string[] phixdevicePath = Directory.GetFiles(pathInternal, "phixdevice" + "*" + modelName.Replace("-", "_")+"*");
                foreach (string f in phixdevicePath)
                {                
                    // Returning inside the loop means only the first match is used, in the order
                    // GetFiles gives.
                    return GenerateStreamFromString(File.ReadAllText(f));
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
            return null;

        }

        /// <summary>
        /// The caller owns the returned MemoryStream. The writer is never disposed, because
        /// disposing it would also close the stream.
        /// </summary>
        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            // Rewinding is needed; otherwise a reader would start at the end of the stream and see
            // no data.
            stream.Position = 0;
            return stream;
        }


        /// <summary>
        /// Returns the cached model, or loads it from its descriptor file on first use. If that
        /// load fails the result is null and nothing is cached, so the next call tries again.
        /// </summary>
        public static Model getModel(string modelName)
        {
            Model model;
            models.TryGetValue(modelName, out model);
            if (model == null)
            {
                Console.WriteLine("Reading model " + modelName + " for the first time");
                model = ReadModelFromModelName(modelName);
            }

            return model;
        }


        public static List<String> getAllModelNames()
        {
            return models.Keys.ToList();
        }

        /// <summary>
        /// Endpoints are compared as strings, so endPoint 3 finds the key "3". A model or endpoint
        /// missing from the file gives an empty list.
        /// </summary>
        public static List<String> getModelAlarms(string model, int endPoint)
        {
            String modelAlarmFile = "model-alarms.json";
            string[] alarmsFilePath = Directory.GetFiles(path, modelAlarmFile);
            if (modelAlarms == null)
            {
                // If the alarms file is absent, indexing the empty array throws here, and the
                // exception reaches the caller.
                modelAlarms = JsonSerializer.Deserialize<AlarmModel>(File.ReadAllText(alarmsFilePath[0]));
            }
            Dictionary<string, EndpointData> dictEndpoints;
            modelAlarms.TryGetValue(model, out dictEndpoints);

            if (dictEndpoints == null)
                return new List<string>();
            KeyValuePair<string, EndpointData> endpointData =  dictEndpoints.Where(kvp => kvp.Key.ToString().Equals(endPoint.ToString())).FirstOrDefault();
            if (endpointData.Key == null)
                return new List<string>();

            // This can be null for entries written by WriteModelAlarms, which never fills the
            // lists.
            return endpointData.Value.Allarmi;
            
        }

        public static void WriteModelAlarms()
        {
            AlarmModel am = new AlarmModel();
            
            // This reload resets path to the default folder, so the alarms file is written there
            // even after an earlier rel_path.
            ReadAllModels();

            foreach (var modelName in models)
            {

                var model = modelName.Value;

                Dictionary<string, EndpointData> dict = new Dictionary<string, EndpointData>();
                foreach (var module in model.Modules)
                {
                    var endpoints = module.Instances.ToList();

                    endpoints.ForEach(channel =>
                    {
                        // An endpoint listed twice within one model makes Add throw, and the
                        // exception leaves this method before anything is written.
                        dict.Add(channel.Endpoint.ToString(), new EndpointData());
                    });
                }
                // Keyed by the model's own ModelName, not by the cache key taken from the file
                // name.
                am.Add(model.ModelName, dict);
            }
            string json = JsonSerializer.Serialize(am);
            // Overwrites the alarms file. The modelAlarms cache already loaded in memory is not
            // refreshed by this.
            File.WriteAllText(Path.Combine(path, "model-alarms.json"), json);
        }

    }
}
