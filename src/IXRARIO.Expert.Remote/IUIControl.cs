/*
 * Disposable UI control contract with initialization, selection, and a Guid identity plus a name
 * and a description.
 */
using System;

namespace IXRARIO.Expert.Remote {
    internal interface IUIControl : IDisposable {
        void Initialize ();
        void SelectControl ();

        Guid ControlID { get; }
        string ControlName { get; }
        string ControlDescription { get; }
    }
}
