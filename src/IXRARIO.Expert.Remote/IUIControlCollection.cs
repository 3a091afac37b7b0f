/*
 * Disposable Guid-keyed collection of UI controls that selects one by Guid, indexes by Guid, and
 * exposes the Guid of the selected control.
 */
using System;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote {
    internal interface IUIControlCollection : IEnumerable<KeyValuePair<Guid, IUIControl>>, IDisposable {
        IUIControl Select (Guid controlID);

        IUIControl this [Guid controlID] { get; }

        Guid SelectedID { get; }
    }
}
