using System.Collections.Generic;
using System.IO;
using System.Linq;
using EtsAnalyzer.Models.Input;
using EtsAnalyzer.Models.Output;
using Ionic.Zip;
using Xunit;

namespace sysComponents.Missing.Tests
{
    public class EtsAnalyzerTests
    {
        /// <summary>
        /// Group addresses are raw numbers in three-level form: 2561 = 1×2048 + 2×256 + 1, so it
        /// reads 1/2/1. GA-1 is written and GA-2 transmitted on channel A, which pairs them as
        /// on_off and state_feedback.
        /// </summary>
        const string Installation = @"<?xml version='1.0' encoding='utf-8'?>
<KNX xmlns='http://knx.org/xml/project/21'><Project Id='P-0001'><Installations><Installation Name=''>
 <Topology><Area Address='1' Name='House'><Line Address='1' Name='Main'>
  <DeviceInstance Id='P-0001-0_DI-1' Name='Switch actuator' Address='5' ProductRefId='M-0083_H-1_P-2'><ComObjectInstanceRefs>
   <ComObjectInstanceRef RefId='O-0_R-1' Text='Channel A' ChannelId='A' WriteFlag='Enabled' Links='GA-1' />
   <ComObjectInstanceRef RefId='O-1_R-2' Text='Status A' ChannelId='A' TransmitFlag='Enabled' Links='GA-2' />
  </ComObjectInstanceRefs></DeviceInstance></Line></Area></Topology>
 <GroupAddresses><GroupRanges><GroupRange Name='Lights' RangeStart='2048' RangeEnd='4095'><GroupRange Name='Kitchen' RangeStart='2560' RangeEnd='2815'>
  <GroupAddress Id='P-0001-0_GA-1' Address='2561' Name='Kitchen light on/off' DatapointType='DPST-1-1'/>
  <GroupAddress Id='P-0001-0_GA-2' Address='2562' Name='Kitchen light status' DatapointType='DPST-1-1'/>
  <GroupAddress Id='P-0001-0_GA-3' Address='2563' Name='Kitchen blind up/down' DatapointType='DPST-1-8'/>
  <GroupAddress Id='P-0001-0_GA-4' Address='2564' Name='Kitchen blind stop' DatapointType='DPST-1-7'/>
  <GroupAddress Id='P-0001-0_GA-5' Address='2565' Name='Kitchen temperature' DatapointType='DPST-9-1'/>
 </GroupRange></GroupRange></GroupRanges></GroupAddresses></Installation></Installations></Project></KNX>";

        /// <summary>
        /// The archive holds the installation in P-0001/0.xml and the project name in project.xml.
        /// Without them only knx_master.xml remains, and conversion refuses it.
        /// </summary>
        static string Knxproj(string dir, bool withProject)
        {
            string path = Path.Combine(dir, "house.knxproj");
            using (ZipFile zip = new ZipFile())
            {
                if (withProject)
                {
                    zip.AddEntry("P-0001/0.xml", Installation);
                    zip.AddEntry("P-0001/project.xml", "<KNX xmlns='http://knx.org/xml/project/21'><Project><ProjectInformation Name='House'/></Project></KNX>");
                }
                zip.AddEntry("knx_master.xml", "<KNX><Manufacturers><Manufacturer Id='M-0083' Name='Maker'/></Manufacturers></KNX>");
                zip.Save(path);
            }
            return path;
        }

        static string TempDir()
        {
            // Each call gets its own directory, so archives from different tests do not overwrite
            // one another.
            string dir = Path.Combine(Path.GetTempPath(), "ets-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void Knxproj_ConvertedAndAnalyzed_GivesTheLightWithItsAddressesAndActuator()
        {
            string dir = TempDir();
            string json = Path.Combine(dir, "house.json");
            EtsAnalyzer.EtsAnalyzer.RunEtsKnxprojConversion(Knxproj(dir, true), json);

            AnalysisResult result = new EtsAnalyzer.EtsAnalyzer().Analyze(json);

            Assert.Equal("House", result.AnalysisMetadata.ProjectName);
            Assert.Equal(5, result.GroupAddresses.Count);
            LogicalFunction light = result.LogicalFunctions.Single(f => f.Type == "SWITCH" || f.Type == "LIGHT");
            Assert.Equal("1/2/1", light.GroupAddresses["on_off"].Single().Address);
            Assert.Equal("1/2/2", light.GroupAddresses["state_feedback"].Single().Address);
            Assert.False(light.MissingFeedback);
            LinkedDevice actuator = light.LinkedDevices.Single();
            Assert.Equal("1.1.5", actuator.Address);
            Assert.Equal("Maker", actuator.Manufacturer);
            Assert.Equal(new[] { "A" }, actuator.Channels);
        }

        [Fact]
        public void Shutter_WithoutPositionStatus_IsFlaggedMissingFeedbackWithLowerConfidence()
        {
            string dir = TempDir();
            string json = Path.Combine(dir, "house.json");
            EtsAnalyzer.EtsAnalyzer.RunEtsKnxprojConversion(Knxproj(dir, true), json);

            // The shutter has up/down (DPT 1.8) and stop (DPT 1.7) but no position status.
            LogicalFunction shutter = new EtsAnalyzer.EtsAnalyzer().Analyze(json).LogicalFunctions.Single(f => f.Type == "SHUTTER");

            Assert.Equal(new[] { "step_stop", "up_down" }, shutter.GroupAddresses.Keys.OrderBy(k => k));
            Assert.True(shutter.MissingFeedback);
            Assert.True(shutter.Confidence < 0.9);
        }

        [Fact]
        public void LoneTemperature_IsASensorAndMakesNoFunction_WhileASetpointMakesAThermostat()
        {
            var project = new InputRoot
            {
                GroupAddresses = new Dictionary<string, KnxprojGroupAddress>
                {
                    ["1/0/1"] = new KnxprojGroupAddress { Name = "Hall temperature", Address = "1/0/1", RawAddress = 2049, Dpt = new DatapointType { Main = 9, Sub = 1 } },
                    ["1/1/1"] = new KnxprojGroupAddress { Name = "Bath temperature", Address = "1/1/1", RawAddress = 2305, Dpt = new DatapointType { Main = 9, Sub = 1 } },
                    ["1/1/2"] = new KnxprojGroupAddress { Name = "Bath setpoint", Address = "1/1/2", RawAddress = 2306, Dpt = new DatapointType { Main = 9, Sub = 1 } }
                }
            };

            List<LogicalFunction> functions = new EtsAnalyzer.EtsAnalyzer().Analyze(project).LogicalFunctions;

            // The hall temperature has no setpoint beside it and yields nothing. Only the bath
            // pair, both under 1/1, makes a function.
            LogicalFunction thermostat = functions.Single();
            Assert.Equal("THERMOSTAT", thermostat.Type);
            Assert.Equal("1/1/2", thermostat.GroupAddresses["setpoint"].Single().Address);
            Assert.Equal("1/1/1", thermostat.GroupAddresses["temperature"].Single().Address);
        }

        [Fact]
        public void ArchiveWithoutProject_IsRefused()
        {
            string dir = TempDir();
            Assert.Throws<InvalidDataException>(() => EtsAnalyzer.EtsAnalyzer.RunEtsKnxprojConversion(Knxproj(dir, false), Path.Combine(dir, "x.json")));
        }
    }
}
