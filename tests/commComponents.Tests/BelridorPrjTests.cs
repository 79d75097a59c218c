using System.IO;
using BelridorClasses;
using Xunit;

namespace commComponents.Tests
{
    public class BelridorPrjTests
    {
        private const string Project = @"<HWProject>
  <ProjectName>Villa</ProjectName>
  <Area><Name>Ground</Name><Id>1</Id>
    <Room><Name>Kitchen</Name><Id>10</Id>
      <Outputs>
        <Output><Name>Ceiling</Name><Id>100</Id><Address>[01:01:02:01]</Address><Type>DIMMER</Type><HighEnd>90</HighEnd></Output>
        <Output><Name>Fan</Name><Id>101</Id><Address>[01:01:02:02]</Address><Type>SWITCH</Type></Output>
      </Outputs>
    </Room>
    <Room><Name>Hall</Name><Id>11</Id>
      <Outputs>
        <Output><Name>Copy</Name><Id>102</Id><Address>[01:01:02:01]</Address><Type>PULSED OUTPUT</Type></Output>
      </Outputs>
    </Room>
  </Area>
</HWProject>";

        [Fact]
        public void ProjectFileIsReadIntoAreasRoomsAndOutputs()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Project);
            try
            {
                BelridorPrj project = new BelridorPrj();
                project.Load(path);

                Assert.Equal("Villa", project.project_name);
                Assert.Single(project.areas);
                Assert.Equal(2, project.areas[0].rooms.Count);
                BelridorOutput ceiling = project.GetOutputForAddress("[01:01:02:01]");
                Assert.Equal("Ceiling", ceiling.name);
                Assert.Equal(BelridorOutputType.Dimmer, ceiling.type);
                Assert.Equal(90, ceiling.high_end);
                // A repeated address keeps the first output.
                Assert.Equal(2, project.outputs.Count);
                Assert.Null(project.GetOutputForAddress("[09:09:09:09]"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
