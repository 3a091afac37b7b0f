/*
 * UI control collection with the search and compare controls that remembers the selected control
 * across runs. It reads and writes an appSettings entry through ConfigurationHelper, keyed by this
 * assembly's location. The constructor restores the saved ID and defaults to the search control.
 * Dispose saves the ID first and then disposes every control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
    internal class TTDControlCollection : UIControlCollection
    {
        private const string selectedControlName_ = "selectedTTDControl";

        private string GetAssemblyLocation()
        {
            return typeof(TTDControlCollection).Assembly.Location;
        }

        private string ReadOption(string optionName, string defValue)
        {
            string value = null;
            // When the read reports failure, the default is returned. defValue is also passed into
            // the helper, so either path can produce it.
            if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue,
                                                                out value))
                return defValue;
            return value;
        }

        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R value = default(R);
            // The converter parses the stored text; the constructor passes Guid.Parse to turn the
            // saved ID back into a Guid.
            if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue,
                                                                out value))
                return defValue;
            return value;
        }

        private void WriteOption(string optionName, string value)
        {
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value);
        }

        public TTDControlCollection(Guid parentID)
        {
            controlMapper_ = new Dictionary<Guid, IUIControl>();
            controlMapper_.Add(Constants.Controls.TTDSearchControlID, new TTDSearchControl(parentID));
            controlMapper_.Add(Constants.Controls.TTDCompareControlID, new TTDCompareControl(parentID));

            // 이전에 선택햇던 Control을 찾아온다.
            selectedID_ = ReadOption(selectedControlName_, Guid.Parse, Constants.Controls.TTDSearchControlID);
        }

        public override void Dispose()
        {
            // Format "D" writes the hyphenated form, which Guid.Parse accepts on the next start.
            WriteOption(selectedControlName_, selectedID_.ToString("D"));
            controlMapper_.Values.ForEach((control) => { control.Dispose(); });
        }
    }
}
