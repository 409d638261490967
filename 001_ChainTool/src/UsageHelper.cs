/*
 * Groups helpers that release ZENVANIX objects held in a caller's variable. Each Release overload
 * takes that variable by ref, disposes the object if it is not null, and then sets the caller's
 * own variable to null. A null variable is left alone, so calling Release twice on the same
 * variable is harmless. Global_Loc holds only a module name constant.
 */
using Microsoft.VisualBasic;


namespace ChainTool
{
    /// <summary>
    /// Sealed holder whose only member is the constant below.
    /// </summary>
    internal sealed class Global_Loc
    {
        /// <summary>
        /// Being const, the value is copied into each place that reads it.
        /// </summary>
        public const string strModule = "ContByChain.dll";
    }
    public class GXMDHELPERS
    {
        public void Collect()
        {
        }

        /// <summary>
        /// With bDispose false, only the caller's variable is cleared and the object stays
        /// undisposed. Only the Application, Tools, Tool, Drawing and View overloads take this
        /// flag; the rest always dispose.
        /// </summary>
        public void Release(ref ZENVANIX.Application gxObj, bool bDispose = true)
        {
            if (gxObj != null)
            {
                if (bDispose)
                    gxObj.Dispose();

                // Because gxObj is passed by ref, this clears the caller's variable, not just a
                // local copy.
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Tools gxObj, bool bDispose = true)
        {
            if (gxObj != null)
            {
                if (bDispose)
                    gxObj.Dispose();

                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Tool gxObj, bool bDispose = true)
        {
            if (gxObj != null)
            {
                if (bDispose)
                    gxObj.Dispose();

                gxObj = null;
            }
        }

        /// <summary>
        /// No bDispose flag here, so a non-null ToolEvents is always disposed.
        /// </summary>
        public void Release(ref ZENVANIX.ToolEvents gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Drawings gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Drawing gxObj, bool bDispose = true)
        {
            if (gxObj != null)
            {
                if (bDispose)
                    gxObj.Dispose();

                gxObj = null;
            }
        }

        /// <summary>
        /// Same dispose-then-null pattern as the overloads above, with no option to skip Dispose.
        /// </summary>
        public void Release(ref ZENVANIX.Layer gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.View gxObj, bool bDispose = true)
        {
            if (gxObj != null)
            {
                if (bDispose)
                    gxObj.Dispose();

                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Graphics gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Graphic gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Vertices gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Vertex gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Properties gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.Property gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.GraphicSets gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        public void Release(ref ZENVANIX.GraphicSet gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        /// <summary>
        /// A PickResult is released the same way as the other objects: disposed, then the caller's
        /// variable is set to null.
        /// </summary>
        public void Release(ref ZENVANIX.PickResult gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }

        /// <summary>
        /// A Matrix is disposed and its variable cleared in the same order: Dispose first, then
        /// null.
        /// </summary>
        public void Release(ref ZENVANIX.Matrix gxObj)
        {
            if (gxObj != null)
            {
                gxObj.Dispose();
                gxObj = null;
            }
        }
    }
}
