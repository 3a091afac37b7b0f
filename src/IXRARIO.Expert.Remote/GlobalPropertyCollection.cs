/*
 * Holds the application's global properties in a Guid-keyed dictionary. The constructor fills it
 * with seven fixed entries, and RegisterProperty adds more later. Both registration and lookup
 * reject bad IDs with ArgumentOutOfRangeException rather than overwriting an entry or returning
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote
{
    internal class GlobalPropertyCollection : IGlobalPropertyCollection
    {
        private Dictionary<Guid, IGlobalProperty> propertyMapper_ = null;

        /// <summary>
        /// The dictionary must exist before the RegisterProperty calls below. Those calls go
        /// through the duplicate check, so a repeated ID constant would throw during construction.
        /// </summary>
        public GlobalPropertyCollection()
        {
            propertyMapper_ = new Dictionary<Guid, IGlobalProperty>();
            RegisterProperty(Constants.GlobalProperties.ExitID, new ExitProperty());
            RegisterProperty(Constants.GlobalProperties.ConnectedID, new ConnectedProperty());
            RegisterProperty(Constants.GlobalProperties.MainCaptionID, new MainCaptionProperty());
            RegisterProperty(Constants.GlobalProperties.MainMenuItemsID, new MainMenuItemsProperty());
            RegisterProperty(Constants.GlobalProperties.SelectedObjectID, new SelectedObjectProperty());
            RegisterProperty(Constants.GlobalProperties.StatusControlsID, new StatusControlsProperty());
            RegisterProperty(Constants.GlobalProperties.UserInfoID, new UserInfoProperty());
        }

        #region IGlobalPropertyCollection Members
        /// <summary>
        /// A duplicate ID throws instead of replacing the entry, so properties registered in the
        /// constructor cannot be swapped out later.
        /// </summary>
        public void RegisterProperty(Guid propertyID, IGlobalProperty property)
        {
            if (propertyMapper_.ContainsKey(propertyID))
                throw new ArgumentOutOfRangeException("propertyID");

            propertyMapper_.Add(propertyID, property);
        }

        /// <summary>
        /// An unknown ID throws rather than yielding null, so callers may only pass IDs that were
        /// registered.
        /// </summary>
        public IGlobalProperty this[Guid propertyID]
        {
            get
            {
                if (!propertyMapper_.ContainsKey(propertyID))
                    throw new ArgumentOutOfRangeException("propertyID");
                return propertyMapper_[propertyID];
            }
        }
        #endregion

        #region IEnumerable<KeyValuePair<Guid, IGlobalProperty>> Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Enumeration follows the dictionary's own order, which is not guaranteed to match
        /// registration order.
        /// </summary>
        public IEnumerator<KeyValuePair<Guid, IGlobalProperty>> GetEnumerator()
        {
            return propertyMapper_.GetEnumerator();
        }
        #endregion
    }
}
