/*
 * Fixed GUIDs that act as keys for shared global properties and for UI controls.
 * MainControlCollection keys its control map with the TTD and TTR control IDs, and the TTD ID is
 * also its default selection.
 */
namespace IXRARIO.Expert.Remote
{
    using System;

    static class Constants
    {
        /// <summary>
        /// Keys of shared global properties. Each ID differs from the others only in its last
        /// group, so any new one must stay unique.
        /// </summary>
        internal static class GlobalProperties
        {
            public static readonly Guid ExitID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e01");
            public static readonly Guid ConnectedID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e02");
            public static readonly Guid MainCaptionID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e03");
            public static readonly Guid MainMenuItemsID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e04");
            public static readonly Guid SelectedObjectID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e05");
            public static readonly Guid StatusControlsID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e06");
            public static readonly Guid UserInfoID = new Guid("8a3f0d55-6a0e-4d52-9d53-2f0c8d1b7e07");
        }

        /// <summary>
        /// Keys of the UI controls. MainControlCollection saves the selected ID as text, so
        /// changing a value here leaves a saved selection that no longer matches any key.
        /// </summary>
        internal static class Controls
        {
            public static readonly Guid MainControlID = new Guid("5c1e7b20-93d4-4f6a-8e2b-0d9a4c3f6b01");
            public static readonly Guid TTDControlID = new Guid("5c1e7b20-93d4-4f6a-8e2b-0d9a4c3f6b02");
            public static readonly Guid TTRControlID = new Guid("5c1e7b20-93d4-4f6a-8e2b-0d9a4c3f6b03");
            public static readonly Guid TTDSearchControlID = new Guid("5c1e7b20-93d4-4f6a-8e2b-0d9a4c3f6b04");
            public static readonly Guid TTDCompareControlID = new Guid("5c1e7b20-93d4-4f6a-8e2b-0d9a4c3f6b05");
        }
    }
}
