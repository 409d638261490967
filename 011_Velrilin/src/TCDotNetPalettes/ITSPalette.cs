/*
 * Callbacks a palette receives for drawing activation and closing, view redraws, selection changes
 * and application exit.
 */
using ZENVANIX;

namespace TCDotNetPalettes
{
    interface ITSPalette
    {
        void OnDrawingActivated(Drawing drawing);
        void OnDrawingBeforeClose(Drawing drawing);
        void OnViewBeforeRedraw(Drawing WhichDrawing, View WhichView);
        void OnViewAfterRedraw(Drawing WhichDrawing, View WhichView);
        void OnSelectionChanged(Drawing drawing);
        void SelectGraphics(int idSbj, int idSbd);
        /// <summary>
        /// Cancel is passed by ref, so an implementer can set the caller's flag.
        /// </summary>
        void BeforeExit(Application TheApp, ref bool Cancel);
    }
}
