/*
 * Lists named progress stages plus an Error state.
 */
namespace Velrilin.Design.TurboViewer.Framework {
    public enum ProgressState {
        /// <summary>
        /// Zero, so a default-initialized ProgressState reads as Undefined.
        /// </summary>
        Undefined = 0,
        Loading = 1,
        Vectorizing = 2,
        Rendering = 3,
        Sending = 4,
        Converting = 5,
        Receiving = 6,
        Error = 7
    }
}
