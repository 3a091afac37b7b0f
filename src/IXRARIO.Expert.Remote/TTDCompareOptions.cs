/*
 * Keeps the options for a topology comparison, four comparison flags and two result limits, in
 * memory and persists them as appSettings entries tied to this assembly's file location. The
 * constructor reads each setting through a converter. When reading fails, the flags fall back to
 * true and the limits to 10. The properties only change fields, and Dispose writes all six back as
 * strings, so edits are saved only if Dispose is called. The attributes lay the properties out for
 * a property grid, with PropertySorter as the class's type converter.
 */
#region Using directives.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security;
using System.Windows.Forms;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;
#endregion

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Parametry porownania topologii.
    /// </summary>
    /// <remarks>
    /// Klasa transparentnie zapisuje aktualne parametry w pliku konfiguracyjnym.
    /// </remarks>
    [
    TypeConverter(typeof(PropertySorter))
    ]
    internal class TTDCompareOptions : IDisposable
    {
        #region Implementation of IDisposable

        /// <summary>
        /// Zapisuje biezace parametry w pliku konfiguracyjnym <see cref="TTDCompareOptions"/>.
        /// </summary>
        public void Dispose()
        {
            // Convert.ToString(true) yields "True", which Convert.ToBoolean in the constructor
            // parses back, so values round-trip between sessions.
            WriteOption(compareTSName_, Convert.ToString(compareTS_));
            WriteOption(compareCSName_, Convert.ToString(compareCS_));
            WriteOption(compareEPSName_, Convert.ToString(compareEPS_));
            WriteOption(compareVSName_, Convert.ToString(compareVS_));
            // Integers are stored as decimal text: for example, 25 becomes "25" and is read back
            // by Convert.ToInt32.
            WriteOption(compareResultLimitName_, Convert.ToString(compareResultLimit_));
            WriteOption(retrieveResultLimitName_, Convert.ToString(retrieveResultLimit_));
        }

        #endregion

        #region Privates private members.

        /// <summary>
        /// Keys of the appSettings entries; the constructor and Dispose must use the same key for
        /// each value, or a saved setting would not be found on the next load.
        /// </summary>
        private const string compareTSName_ = "compareTS";
        private const string compareCSName_ = "compareCS";
        private const string compareEPSName_ = "compareEPS";
        private const string compareVSName_ = "compareVS";
        private const string compareResultLimitName_ = "compareTTDResultLimit";
        private const string retrieveResultLimitName_ = "compareTTDRetrieveResultLimit";

        #endregion

        #region Implementation of acces methods.

        /// <summary>
        /// Pobiera pen cie wygenerowanego przez asembler pliku z kodem binarnym.
        /// </summary>
        private string GetAssemblyLocation()
        {
            // Every read and write passes this path to ConfigurationHelper, so all options share
            // one configuration keyed by the assembly file.
            return typeof(TTDCompareOptions).Assembly.Location;
        }

        /// <summary>
        /// Odczytuje opcj o podanej nazwie i typie string.
        /// </summary>
        /// <param name="optionName">Nazwa opcji.</param>
        /// <param name="defValue">Warto domylna opcji.</param>
        /// <returns>Warto parametru.</returns>
        private string ReadOption(string optionName, string defValue)
        {
            string result = default(string);
            // When the helper reports failure, defValue is returned whatever it left in result.
            if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue, out result))
                return defValue;
            return result;
        }

        /// <summary>
        /// Odczytuje opcj o podanej nazwie i typie R.
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="optionName">Nazwa opcji.</param>
        /// <param name="converter">Konwerter na wynikowy typ z typu string.</param>
        /// <param name="defValue">Warto domylna opcji.</param>
        /// <returns>Warto parametru.</returns>
        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R result = default(R);
            // Same fallback as the string overload, with converter turning the stored text into R:
            // a stored "False" with Convert.ToBoolean yields false, while a failed read yields
            // defValue.
            if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue, out result))
                return defValue;
            return result;
        }

        /// <summary>
        /// Zapisuje warto parametru o podanej nazwie.
        /// </summary>
        /// <param name="optionName">Nazwa opcji.</param>
        /// <param name="value">Warto opcji.</param>
        private void WriteOption(string optionName, string value)
        {
            // Writes immediately on each call, so Dispose performs six separate writes.
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value);
        }

        #endregion

        #region Public construction and finalization.

        /// <summary>
        /// Tworzy instancj <see cref="TTDCompareOptions"/>.
        /// </summary>
        public TTDCompareOptions()
        {
            // Runs after the field initializers, so these values replace the initial true and 0
            // from the declarations.
            compareTS_ = ReadOption(compareTSName_, Convert.ToBoolean, true);
            compareCS_ = ReadOption(compareCSName_, Convert.ToBoolean, true);
            compareEPS_ = ReadOption(compareEPSName_, Convert.ToBoolean, true);
            compareVS_ = ReadOption(compareVSName_, Convert.ToBoolean, true);
            // Default 10 applies to both limits when no readable value exists; the 0 in the field
            // declarations never survives construction.
            compareResultLimit_ = ReadOption(compareResultLimitName_, Convert.ToInt32, 10);
            retrieveResultLimit_ = ReadOption(retrieveResultLimitName_, Convert.ToInt32, 10);
        }
        #endregion

        #region Public methods.

        /// <summary>
        /// Backing field; the property setter changes only this value, which reaches the
        /// configuration only when Dispose runs.
        /// </summary>
        private bool compareTS_ = true;

        /// <summary>
        /// Display name, description and category shown in the property grid; PropertyOrder puts
        /// this flag first in "Compare options", followed by CS, EPS and VS.
        /// </summary>
        [
        DisplayName("Compare TS"),
        Description("TS (Total Point Symbol) summarizes all the Point Symbols for the non-equivalent atoms with their relation/weight."),
        SortedCategory("Compare options", 1, 2),
        PropertyOrder(1)
        ]
        public bool CompareTS
        {
            get
            {
                return compareTS_;
            }
            set
            {
                compareTS_ = value;
            }
        }

        private bool compareCS_ = true;

        [
        DisplayName("Compare CS"),
        Description("CS (Coordination Sequence) is a sequence of numbers N1, N2, N3, ... counting the atoms in the 1st, 2nd, 3rd etc. coordination spheres of any given atom in the net."),
        SortedCategory("Compare options", 1, 2),
        PropertyOrder(2)
        ]
        public bool CompareCS
        {
            get {
                return compareCS_;
            }
            set {
                compareCS_ = value;
            }
        }

        private bool compareEPS_ = true;

        [
        DisplayName("Compare EPS"),
        Description("ES (Extended Point Symbol) lists all shortest circuits for each angle for any non-equivalent atom."),
        SortedCategory("Compare options", 1, 2),
        PropertyOrder(3)
        ]
        public bool CompareEPS
        {
            get {
                return compareEPS_;
            }
            set {
                compareEPS_ = value;
            }
        }

        private bool compareVS_ = true;

        [
        DisplayName("Compare VS"),
        Description("VS (Vertex Symbol) gives similar information as ES, but only for rings (circuits without shortcuts)."),
        SortedCategory("Compare options", 1, 2),
        PropertyOrder(4)
        ]
        public bool CompareVS
        {
            get {
                return compareVS_;
            }
            set {
                compareVS_ = value;
            }
        }

        private int compareResultLimit_ = 0;

        /// <summary>
        /// Shown under "Additional options" and displayed and edited through LimitTypeConverter;
        /// the setter stores any int as given.
        /// </summary>
        [
        DisplayName("Compare limit"),
        Description("Max number of the topology compare result records."),
        TypeConverter(typeof(LimitTypeConverter)),
        SortedCategory("Additional options", 2, 2),
        PropertyOrder(2)
        ]
        public int CompareResultLimit
        {
            get {
                return compareResultLimit_;
            }
            set {
                compareResultLimit_ = value;
            }
        }


        /// <summary>
        /// Hidden from the property grid and not persisted; it always returns 0.
        /// </summary>
        [
        Browsable(false),
        ]
        public int RetrieveResultOffset
        {
          get
          {
            return 0;
          }
        }

        /// <summary>
        /// Follows the same pattern as compareResultLimit_: loaded in the constructor with default
        /// 10 and saved by Dispose.
        /// </summary>
        private int retrieveResultLimit_ = 0;

        /// <summary>
        /// PropertyOrder 3 places this after Compare limit in "Additional options".
        /// </summary>
        [
        DisplayName("Retrieve limit"),
        Description("Max number of the retrieve occurrence result records."),
        TypeConverter(typeof(LimitTypeConverter)),
        SortedCategory("Additional options", 2, 2),
        PropertyOrder(3)
        ]
        public int RetrieveResultLimit
        {
            get {
                return retrieveResultLimit_;
            }
            set {
                retrieveResultLimit_ = value;
            }
        }
        #endregion
    }
}
