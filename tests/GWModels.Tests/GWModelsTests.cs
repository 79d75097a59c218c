using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GW_Models;
using GW_Translator.ModelDescriptors;
using Xunit;

public class GWModelsTests
{
    /// <summary>
    /// Model paths resolve against the folder of the GW_Models assembly, so the test files are
    /// written there.
    /// </summary>
    static readonly string BinDir = Path.GetDirectoryName(typeof(GWModels).Assembly.Location);

    [Fact]
    public void ReadAllModels_LoadsActionsAndParameters_AndSkipsBrokenFiles()
    {
        string dir = Path.Combine(BinDir, "testmodels");
        Directory.CreateDirectory(dir);
        // The model is listed as "Dimmer_1", taken from the file name and not from modelName
        // "Dimmer-1".
        File.WriteAllText(Path.Combine(dir, "phixdescr-1994-Dimmer_1.json"), @"{
  ""modelName"": ""Dimmer-1"",
  ""smartPlateNotificationParameter"": [ { ""type"": ""IAS"", ""textId"": 3, ""visualizationTime"": 10 } ],
  ""modules"": [ {
    ""instances"": [ { ""endpoint"": 1 } ],
    ""identificationCommands"": { ""title"": ""Identify"", ""actions"": [ { ""name"": ""blink"" }, { ""name"": ""stop"" } ] },
    ""parameters"": [ { ""id"": ""Mode"", ""type"": ""ENUM8/0x30"", ""values"": { ""0"": ""Off"", ""1"": ""On"" }, ""actuationModes"": [ ""OnOff"" ] } ]
  } ]
}");
        // An unreadable file must be skipped without failing the whole load.
        File.WriteAllText(Path.Combine(dir, "phixdescr-1994-Broken_1.json"), "{ not json");

        GWModels.ReadAllModels("testmodels");

        Assert.Equal(new[] { "Dimmer_1" }, GWModels.getAllModelNames());
        Model model = GWModels.getModel("Dimmer_1");
        Module module = model.Modules.Single();
        Assert.Equal(2, module.IdentificationCommands.Actions.Length);
        Assert.Equal("On", module.Parameters[0].Values["1"]);
        Assert.Equal("OnOff", module.Parameters[0].ActuationModes.Single());
        Assert.Equal(3, model.SmartPlateNotificationParameter[0].TextId);
        // An unknown model name gives null.
        Assert.Null(GWModels.getModel("Missing"));
    }

    [Fact]
    public void WriteModelAlarms_WritesOneEntryPerEndpoint_ThatGetModelAlarmsReadsBack()
    {
        // Writes model-alarms.json into modelPath under the assembly folder.
        GWModels.WriteModelAlarms();

        string file = Path.Combine(BinDir, GWModels.modelPath, "model-alarms.json");
        var written = JsonSerializer.Deserialize<AlarmModel>(File.ReadAllText(file));
        Assert.Equal(new[] { "100" }, written["smartPlate"].Keys.ToArray());
        // The written endpoint 100 gives null, while an unknown endpoint or model gives an empty
        // result.
        Assert.Null(GWModels.getModelAlarms("smartPlate", 100));
        Assert.Empty(GWModels.getModelAlarms("smartPlate", 7));
        Assert.Empty(GWModels.getModelAlarms("unknown", 1));
    }
}
