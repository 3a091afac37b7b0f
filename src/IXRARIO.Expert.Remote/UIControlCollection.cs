/*
 * Maps Guids to IUIControl objects and remembers the ID last passed to Select. controlMapper_
 * starts null here, so it has to be filled before the indexer, Select, enumeration or Dispose is
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
    internal abstract class UIControlCollection : IUIControlCollection
    {
        protected Dictionary<Guid, IUIControl> controlMapper_ = null;
        protected Guid selectedID_ = Guid.Empty;

        #region IUIControlCollection Members
        public IUIControl Select(Guid controlID)
        {
            // The lookup goes through the indexer first, so an unknown ID throws
            // ArgumentOutOfRangeException and selectedID_ keeps its previous value.
            IUIControl control = this[controlID];
            selectedID_ = controlID;
            return control;
        }

        public IUIControl this[Guid controlID]
        {
            get
            {
                if (!controlMapper_.ContainsKey(controlID))
                    throw new ArgumentOutOfRangeException("controlID");
                return controlMapper_[controlID];
            }
        }

        public Guid SelectedID
        {
            get { return selectedID_; }
        }
        #endregion

        #region IEnumerable<KeyValuePair<Guid, IUIControl>> Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<Guid, IUIControl>> GetEnumerator()
        {
            // Enumerates the dictionary directly, so the order is the dictionary's own, not an
            // order of insertion that is guaranteed.
            return controlMapper_.GetEnumerator();
        }
        #endregion

        #region IDisposable Members
        public virtual void Dispose()
        {
            // Disposes each control but leaves the map and selectedID_ as they are.
            controlMapper_.Values.ForEach((control) => { control.Dispose(); });
        }
        #endregion
    }
}
