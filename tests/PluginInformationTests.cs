/*
 * Checks that building a PluginInformation from a type marked with the Plugin attribute exposes
 * that attribute's name, version, author and description.
 */
using Xunit;

namespace torneTec.ModelDesk.RoadGenerator.PluginDefinition.Tests {
    public class PluginInformationTests {
        [Plugin(Name = "Road", Version = 2.5, Author = "Ann", Description = "Converts roads")]
        private class NamedPlugin {
        }

        [Fact]
        public void ReadsTheFieldsThePluginAttributeSets() {
            // The constructor takes the marked type itself, not an instance, so the class never
            // has to be created.
            PluginInformation information = new PluginInformation(typeof(NamedPlugin));
            Assert.Equal("Road", information.Name);
            Assert.Equal(2.5, information.Version);
            Assert.Equal("Ann", information.Author);
            Assert.Equal("Converts roads", information.Description);
        }
    }
}
