// Stand-in for the host SDK's tool contract (TCDotNetInterfaces): what the tool add-ins implement
// and the host's loader calls, only the members that the parts use.
using System;
using System.Drawing;

namespace TCDotNetInterfaces
{
    public struct TurboCADToolInfo
    {
        public String InternalCommand;
        public String CommandName;
        public String MenuCaption;
        public String ToolbarName;
        public String ToolTip;
        public bool bEnabled;
        public bool bWantsUpdates;
        public Bitmap ToolbarImage;
        public Bitmap ToolbarImageL;
        public Bitmap ToolbarImageBW;
        public Bitmap ToolbarImageLBW;
    }

    public interface ITurboCADTool
    {
        String Description { get; }
        bool GetToolInfo(out TurboCADToolInfo ToolInfo);
        bool Initialize(ZENVANIX.Tool Context);
        bool Run(ZENVANIX.Tool Context);
        void Terminate(ZENVANIX.Tool Context);
        bool UpdateToolStatus(ZENVANIX.Tool Context, ref bool Enabled, ref bool Checked);
    }
}
