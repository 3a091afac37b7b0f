/*
 * Checks that the options classes persist to the program's configuration file: a disposed instance
 * has saved its values, and a new instance reads them back. A value that does not convert falls
 * back to its default. The tests also cover property order and categories, the enum converter, and
 * GlobalPropertyCollection's refusals. All of them change the shared file, which is why test
 * parallelization is turned off for the assembly.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using Xunit;

namespace IXRARIO.Expert.Remote.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// OpenExeConfiguration opens the .config file that belongs to this assembly path.
        /// </summary>
        private static readonly string programPath_ = typeof(MainForm).Assembly.Location;

        [Fact]
        public void ChangedOptionsAreReadBackByANewInstance()
        {
            using (var options = new TTDSearchOptions())
            {
                options.SearchMode = ComparisonMode.ENDS_WITH;
                options.SearchResultLimit = 50;
            }
            using (var options = new TTDCompareOptions())
            {
                options.CompareCS = false;
                options.RetrieveResultLimit = 75;
            }
            using (var options = new SettingOptions())
                options.ServiceURL = "http://localhost:9999/";

            using (var search = new TTDSearchOptions())
            using (var compare = new TTDCompareOptions())
            using (var settings = new SettingOptions())
            {
                Assert.Equal(ComparisonMode.ENDS_WITH, search.SearchMode);
                Assert.Equal(50, search.SearchResultLimit);
                Assert.False(compare.CompareCS);
                Assert.Equal(75, compare.RetrieveResultLimit);
                Assert.Equal("http://localhost:9999/", settings.ServiceURL);

                // These values are written back on dispose, so later runs start from them instead
                // of from 50, 75 and port 9999.
                search.SearchMode = ComparisonMode.CONTAINS;
                search.SearchResultLimit = 10;
                compare.CompareCS = true;
                compare.RetrieveResultLimit = 10;
                settings.ServiceURL = "http://127.0.0.1:8731/";
            }
        }

        [Fact]
        public void ALimitThatDoesNotConvertGivesItsDefault()
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(programPath_);
            // The indexer gives null for a missing key, so this needs the key to be present in the
            // file already.
            configuration.AppSettings.Settings["searchTTRResultLimit"].Value = "many";
            configuration.Save();

            // Disposed, the options write their default back.
            using (var options = new TTRSearchOptions())
                Assert.Equal(10, options.SearchResultLimit);
        }

        [Fact]
        public void PropertyGridGetsThePropertiesByTheirOrderAndCategoriesThatSortCompareOptionsFirst()
        {
            var options = new TTDCompareOptions();
            // Only properties marked Browsable(true) are returned, in the order the converter
            // gives them.
            PropertyDescriptorCollection properties = TypeDescriptor.GetConverter(options).GetProperties(null, options, new Attribute[] { BrowsableAttribute.Yes });

            // By PropertyOrder, then by name; the grid groups them by category, the categories sorted by name.
            Assert.Equal(new[] { "CompareTS", "CompareCS", "CompareResultLimit", "CompareEPS", "RetrieveResultLimit", "CompareVS" }, properties.Cast<PropertyDescriptor>().Select(property => property.Name));
            // The leading tab character sorts before every letter, so this category comes ahead of
            // "Additional options".
            Assert.Equal("\tCompare options", properties["CompareTS"].Category);
            Assert.Equal("Additional options", properties["CompareResultLimit"].Category);
        }

        [Fact]
        public void EnumTypeConverterUsesTheDescriptionBothWays()
        {
            TypeConverter converter = TypeDescriptor.GetProperties(typeof(TTDSearchOptions))["SearchMode"].Converter;

            Assert.Equal("StartsWith", converter.ConvertTo(ComparisonMode.STARTS_WITH, typeof(string)));
            Assert.Equal(ComparisonMode.ENDS_WITH, converter.ConvertFrom("EndsWith"));
            // ConvertFrom accepts the description, "EndsWith", and also the member name,
            // "CONTAINS".
            Assert.Equal(ComparisonMode.CONTAINS, converter.ConvertFrom("CONTAINS"));
        }

        [Fact]
        public void GlobalPropertyCollectionRefusesADuplicateAndAnUnknownID()
        {
            var properties = new GlobalPropertyCollection();

            // A new collection already holds ExitID, so registering it again throws; an unknown
            // Guid throws the same exception.
            Assert.Throws<ArgumentOutOfRangeException>(() => properties.RegisterProperty(Constants.GlobalProperties.ExitID, new ExitProperty()));
            Assert.Throws<ArgumentOutOfRangeException>(() => properties[Guid.NewGuid()]);
        }
    }
}
