using System.ComponentModel;
using System.Linq;
using commComponents.GlobalizedPropertyGrid;
using Xunit;

namespace commComponents.Tests
{
    /// <summary>Its names come from commComponents.Tests.Resources.LocalizedSample in this assembly.</summary>
    public class LocalizedSample : GlobalizedObject
    {
        [PropertyOrder(2)]
        public string zeta { get; set; }

        [PropertyOrder(1)]
        public int level { get; set; }

        /// <summary>
        /// Without PropertyOrder a property sorts ahead of the ordered ones, which is why alpha
        /// comes first.
        /// </summary>
        public string alpha { get; set; }

        /// <summary>
        /// beta and level share order 1, so their names decide.
        /// </summary>
        [PropertyOrder(1)]
        public string beta { get; set; }
    }

    public class PropertyGridTests
    {
        [Fact]
        public void PropertiesFollowTheirOrderThenTheirName()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(new LocalizedSample());

            Assert.Equal(new[] { "alpha", "beta", "level", "zeta" }, props.Cast<PropertyDescriptor>().Select(p => p.Name));
        }

        [Fact]
        public void NamesDescriptionsAndCategoriesComeFromTheTypesResources()
        {
            // Display name, description and category come from the resource named in
            // LocalizedSample's summary.
            PropertyDescriptor level = TypeDescriptor.GetProperties(new LocalizedSample())["level"];

            Assert.Equal("Brightness", level.DisplayName);
            Assert.Equal("How bright the lamp is", level.Description);
            Assert.Equal("Lighting", level.Category);
        }

        [Fact]
        public void PropertiesWithoutResourcesKeepTheirOwnName()
        {
            // With no resource entry, the property's own name is shown.
            PropertyDescriptor zeta = TypeDescriptor.GetProperties(new LocalizedSample())["zeta"];

            Assert.Equal("zeta", zeta.DisplayName);
        }

        [Fact]
        public void VisibilityCanBeSwitchedPerProperty()
        {
            LocalizedSample sample = new LocalizedSample();
            sample.SetPropertyVisibility("zeta", false);

            // The descriptors are read from the same instance whose visibility was changed.
            Assert.False(TypeDescriptor.GetProperties(sample)["zeta"].IsBrowsable);
        }
    }
}
