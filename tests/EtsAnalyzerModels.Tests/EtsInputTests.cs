using EtsAnalyzer.Models.Input;
using EtsAnalyzer.Models.Output;
using Newtonsoft.Json;
using Xunit;

public class EtsInputTests
{
    [Fact]
    public void EtsProjectJson_ReadsIntoInputModels_AndAnalysisResultRoundTrips()
    {
        // The snake_case keys map to the model properties, e.g. individual_address to
        // IndividualAddress and the nested group_ranges to SubRanges. raw_address 2049 is 1/0/1 in
        // the three-level form: 1<<11 + 0<<8 + 1.
        const string json = @"{
  ""info"": { ""name"": ""House"" },
  ""devices"": { ""1.1.1"": { ""name"": ""Dimmer"", ""individual_address"": ""1.1.1"" } },
  ""group_addresses"": { ""1/0/1"": { ""name"": ""Light"", ""raw_address"": 2049, ""address"": ""1/0/1"", ""dpt"": { ""main"": 1, ""sub"": 1 } } },
  ""topology"": { ""1"": { ""name"": ""Area"" } },
  ""group_ranges"": { ""1"": { ""name"": ""Lights"", ""range_start"": 2048, ""group_addresses"": [ ""1/0/1"" ],
                         ""group_ranges"": { ""1/0"": { ""name"": ""Ground"" } } } }
}";
        InputRoot root = JsonConvert.DeserializeObject<InputRoot>(json);

        Assert.Equal("House", root.Info.Name);
        Assert.Equal("1.1.1", root.Devices["1.1.1"].IndividualAddress);
        Assert.Equal(2049, root.GroupAddresses["1/0/1"].RawAddress);
        Assert.Equal(1, root.GroupAddresses["1/0/1"].Dpt.Sub);
        Assert.Equal("Area", root.Topology["1"].Name);
        Assert.Equal("Ground", root.GroupRanges["1"].SubRanges["1/0"].Name);
        // A section missing from the JSON stays null, not empty.
        Assert.Null(root.CommunicationObjects);

        var result = new AnalysisResult { GroupAddresses = root.GroupAddresses };
        result.LogicalFunctions = new System.Collections.Generic.List<LogicalFunction> { new LogicalFunction {
            GroupAddresses = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GroupAddressInfo>> {
                ["switch"] = new System.Collections.Generic.List<GroupAddressInfo> { new GroupAddressInfo { Address = "1/0/1", Dpt = "1.001" } } } } };
        // Serializes and reads back, so property names must match in both directions.
        AnalysisResult back = JsonConvert.DeserializeObject<AnalysisResult>(JsonConvert.SerializeObject(result));
        Assert.Equal("1.001", back.LogicalFunctions[0].GroupAddresses["switch"][0].Dpt);
        Assert.Equal("Light", back.GroupAddresses["1/0/1"].Name);
    }
}
