/*
 * Each call opens the configuration of the executable at path afresh, reads or sets one
 * appSettings key, and for reads hands back a default whenever the key is missing or cannot be
 * converted.
 */
using System;
using System.Configuration;

namespace IXRARIO.Platform.Common
{
    /// <summary>
    /// Reads and writes the appSettings of the configuration file of the executable at a given path.
    /// </summary>
    public static class ConfigurationHelper
    {
        public static bool TryReadAppSettingsValue(string path, string name, string defValue, out string value)
        {
            // The identity converter never throws, so this overload returns false only when the
            // key is missing.
            return TryReadAppSettingsValue(path, name, text => text, defValue, out value);
        }

        public static bool TryReadAppSettingsValue<R>(string path, string name, Func<string, R> converter, R defValue, out R value)
        {
            // value holds defValue on every path that returns false.
            value = defValue;

            KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(path).AppSettings.Settings[name];
            if (ReferenceEquals(element, null))
                return false;

            // Only SystemException types, such as FormatException or OverflowException, are
            // caught; other exceptions from the converter propagate.
            try
            {
                value = converter(element.Value);
                return true;
            }
            catch (SystemException)
            {
                value = defValue;
                return false;
            }
        }

        public static void WriteAppSettingsValue(string path, string name, string value)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(path);
            KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;

            // A missing key is added and an existing one is overwritten; saving with Modified
            // writes only the changed settings back to the file.
            if (ReferenceEquals(settings[name], null))
                settings.Add(name, value);
            else
                settings[name].Value = value;

            configuration.Save(ConfigurationSaveMode.Modified);
        }
    }
}
