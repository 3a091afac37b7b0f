/*
 * Per-service search settings that are kept in the assembly's configuration file and edited
 * through described properties. The constructor builds four setting names from the service name
 * and reads each value, passing a default for that setting. Dispose writes all four back, so edits
 * made through the properties are saved only when the object is disposed. TTDSearchOptions and
 * TTRSearchOptions differ only in the service name.
 */
#region Using directives.
using System;
using System.ComponentModel;
using IXRARIO.Platform.Common;
#endregion

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Search options of a service (TTD, TTR), kept in the configuration file under names of that service.
    /// </summary>
    [
    TypeConverter(typeof(PropertySorter))
    ]
    internal abstract class SearchOptions : IDisposable
    {
        #region Implementation of IDisposable

        /// <summary>
        /// Writes every option, changed or not, in its Convert.ToString form, which the
        /// constructor's converters parse back: the enum member name, True or False, and the limit
        /// in decimal.
        /// </summary>
        public void Dispose()
        {
            WriteOption(searchModeName_, Convert.ToString(searchMode_));
            WriteOption(ignoreCaseName_, Convert.ToString(ignoreCase_));
            WriteOption(searchResultLimitName_, Convert.ToString(searchResultLimit_));
            WriteOption(retrieveResultLimitName_, Convert.ToString(retrieveResultLimit_));
        }

        #endregion

        #region Private members.

        private readonly string searchModeName_;
        private readonly string ignoreCaseName_;
        private readonly string searchResultLimitName_;
        private readonly string retrieveResultLimitName_;

        private string GetAssemblyLocation()
        {
            return typeof(SearchOptions).Assembly.Location;
        }

        /// <summary>
        /// result is an out argument, so the helper must assign it; the default(R) start value is
        /// therefore replaced by whatever the helper writes.
        /// </summary>
        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R result = default(R);
            ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue, out result);
            return result;
        }

        private void WriteOption(string optionName, string value)
        {
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value);
        }

        #endregion

        #region Protected construction.

        /// <param name="service">The service name in the option names, e.g. "TTD" for "searchTTDResultLimit".</param>
        protected SearchOptions(string service)
        {
            // For example, service "TTD" gives searchTTDMode, searchTTDIgnoreCase,
            // searchTTDResultLimit and searchTTDRetrieveResultLimit. The names must be set before
            // the reads below use them.
            searchModeName_ = "search" + service + "Mode";
            ignoreCaseName_ = "search" + service + "IgnoreCase";
            searchResultLimitName_ = "search" + service + "ResultLimit";
            retrieveResultLimitName_ = "search" + service + "RetrieveResultLimit";

            // Enum.Parse here is case-sensitive and throws on an unknown name, so a stored mode
            // must match a ComparisonMode member exactly. The defaults are CONTAINS, ignore case
            // on, and 10 for both limits.
            searchMode_ = ReadOption(searchModeName_, value => (ComparisonMode)Enum.Parse(typeof(ComparisonMode), value), ComparisonMode.CONTAINS);
            ignoreCase_ = ReadOption(ignoreCaseName_, Convert.ToBoolean, true);
            searchResultLimit_ = ReadOption(searchResultLimitName_, Convert.ToInt32, 10);
            retrieveResultLimit_ = ReadOption(retrieveResultLimitName_, Convert.ToInt32, 10);
        }

        #endregion

        #region Public properties.

        /// <summary>
        /// Field initializers run before the constructor body, which replaces these values; the 0
        /// limits never survive construction.
        /// </summary>
        private ComparisonMode searchMode_ = ComparisonMode.CONTAINS;

        [
        DisplayName("Search mode"),
        Description("How the topology name is compared with the searched text."),
        TypeConverter(typeof(EnumTypeConverter)),
        SortedCategory("Search options", 1, 2),
        PropertyOrder(1)
        ]
        public ComparisonMode SearchMode
        {
            get { return searchMode_; }
            set { searchMode_ = value; }
        }

        private bool ignoreCase_ = true;

        [
        DisplayName("Ignore case"),
        Description("Compare the names without regard to upper and lower case."),
        SortedCategory("Search options", 1, 2),
        PropertyOrder(2)
        ]
        public bool IgnoreCase
        {
            get { return ignoreCase_; }
            set { ignoreCase_ = value; }
        }

        private int searchResultLimit_ = 0;

        [
        DisplayName("Search limit"),
        Description("Max number of the search result records."),
        TypeConverter(typeof(LimitTypeConverter)),
        SortedCategory("Additional options", 2, 2),
        PropertyOrder(1)
        ]
        public int SearchResultLimit
        {
            get { return searchResultLimit_; }
            set { searchResultLimit_ = value; }
        }

        /// <summary>
        /// Hidden from the property list and always 0, so retrieve calls start at the first record.
        /// The value is never stored.
        /// </summary>
        [
        Browsable(false),
        ]
        public int RetrieveResultOffset
        {
            get { return 0; }
        }

        private int retrieveResultLimit_ = 0;

        [
        DisplayName("Retrieve limit"),
        Description("Max number of the retrieve result records."),
        TypeConverter(typeof(LimitTypeConverter)),
        SortedCategory("Additional options", 2, 2),
        PropertyOrder(2)
        ]
        public int RetrieveResultLimit
        {
            get { return retrieveResultLimit_; }
            set { retrieveResultLimit_ = value; }
        }

        #endregion
    }

    /// <summary>
    /// The options of the TTD search.
    /// </summary>
    internal class TTDSearchOptions : SearchOptions
    {
        public TTDSearchOptions()
            : base("TTD")
        {
        }
    }

    /// <summary>
    /// The options of the TTR search.
    /// </summary>
    internal class TTRSearchOptions : SearchOptions
    {
        public TTRSearchOptions()
            : base("TTR")
        {
        }
    }
}
