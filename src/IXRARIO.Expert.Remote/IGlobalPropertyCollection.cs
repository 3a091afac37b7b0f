/*
 * Contract for a Guid-keyed collection of such properties: they are registered one at a time,
 * looked up by Guid, and enumerated as Guid-property pairs.
 */
using System;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote {
    internal interface IGlobalPropertyCollection : IEnumerable<KeyValuePair<Guid, IGlobalProperty>> {
        void RegisterProperty (Guid propertyID, IGlobalProperty property);

        IGlobalProperty this[Guid propertyID] { get; }
    }
}
