/*
 * Maps the TTD and TTR main controls by their IDs, creating each one with the parent's ID, and
 * remembers the selected control between runs. The selected ID is read from the assembly's
 * configuration file in the constructor and defaults to the TTD control. Dispose writes it back
 * before the base disposal runs.
 */
using System;
using System.Collections.Generic;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class MainControlCollection : UIControlCollection
    {
        private const string selectedControlName_ = "selectedMainControl";

        private string GetAssemblyLocation()
        {
            return typeof(MainControlCollection).Assembly.Location;
        }

        public MainControlCollection(Guid parentID)
        {
            controlMapper_ = new Dictionary<Guid, IUIControl>();
            controlMapper_.Add(Constants.Controls.TTDControlID, new TTDControl(parentID));
            controlMapper_.Add(Constants.Controls.TTRControlID, new TTRControl(parentID));

            // The control selected when the program closed last time.
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), selectedControlName_, Guid.Parse, Constants.Controls.TTDControlID, out selectedID_);
        }

        public override void Dispose()
        {
            // The "D" format is hyphenated with no braces, and Guid.Parse in the constructor reads
            // it back.
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), selectedControlName_, selectedID_.ToString("D"));
            base.Dispose();
        }
    }
}
