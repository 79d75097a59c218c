using Zenbeto.HappyHome20.ObjModel;

namespace Zenbeto.Core.Json
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.IO;

    public class GWHubCreator
    {
        /// <summary>
        /// Despite its name, this method reads synchronously and blocks until the whole stream is
        /// read.
        /// </summary>
        public static GWHub parseAsync(Stream json)
        {
            SerializerOptions option = new SerializerOptions();
            // Uses the configuration read options, which are expected to match the "$class"
            // discriminator form. A parse failure, including malformed JSON, reaches the caller.
            return JsonSerializer.Deserialize<GWHub>(json, option.ReadOptionsForConfiguration());
        }
    }

    }
