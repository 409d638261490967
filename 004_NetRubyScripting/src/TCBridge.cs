namespace NetRubyScripting
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using TC_API;
    using TCDotNetInterfaces;
    using ZENVANIX;
    using RubyScripting.NetRubyConsole;

    /// <summary>
    /// Resolves a script name by trying, in order: the name as given, the user's RubyScripts
    /// folder, the last-folder variable, then the add-in's RubyEngine folder. Each hit is written
    /// to the console output.
    /// </summary>
    public class TCRubyScriptPathBuilder {
        [DllImport("tcxmlini.dll", EntryPoint = "tcGetMyDocsPathEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
        private static extern IntPtr tcGetMyDocsPathEx();
        private RubyConsole m_ruby_console;
        public TCRubyScriptPathBuilder(RubyConsole ruby_console) {
            this.m_ruby_console = ruby_console;
        }
        ~TCRubyScriptPathBuilder() {
            this.m_ruby_console = null;
        }
        /// <summary>
        /// The first existing candidate wins, so a file in the working directory shadows one of the
        /// same name in the documents folder.
        /// </summary>
        public string getPath(string strPath) {
            string path = strPath;
            if (File.Exists(path)) {
                m_ruby_console.rubyEngine.Runtime.IO.OutputWriter.WriteLine("TCRubyScriptPathBuilder.getPath: find valid path for {0}", path);
                return path;
            } else {
                // The native call returns a BSTR that is read into a managed string; the documents
                // folder is joined with "RubyScripts" and the name as given, so a rooted or
                // already-found name never reaches this step.
                string pathDoc = Marshal.PtrToStringBSTR(TCRubyScriptPathBuilder.tcGetMyDocsPathEx()) + "\\RubyScripts\\" + strPath;
                path = pathDoc;
                if (File.Exists(path)) {
                    m_ruby_console.rubyEngine.Runtime.IO.OutputWriter.WriteLine("TCRubyScriptPathBuilder.getPath: find valid path for {0}", path);
                    return path;
                } else {
                    // This candidate is the folder variable itself, with no file name added, so it
                    // only matches when the variable holds a file path; Initialize sets it to the
                    // RubyScripts folder.
                    path = this.m_ruby_console.getVariable("TCRubyScriptsLastFolder").ToString();
                    if (File.Exists(path)) {
                        m_ruby_console.rubyEngine.Runtime.IO.OutputWriter.WriteLine("TCRubyScriptPathBuilder.getPath: find valid path for {0}", path);
                        return path;
                    } else {
                        string assemblyPath = Assembly.GetExecutingAssembly().Location;
                        // A separator is added between "RubyEngine" and the name, so a name like
                        // "a.rb" becomes "...\RubyEngine\a.rb".
                        string pathCurr = assemblyPath.Remove(assemblyPath.LastIndexOf('\\')) + "\\RubyEngine\\" + strPath;
                        path = pathCurr;
                        if (File.Exists(path)) {
                            m_ruby_console.rubyEngine.Runtime.IO.OutputWriter.WriteLine("TCRubyScriptPathBuilder.getPath: find valid path for {0}", path);
                            return path;
                        } else {
                            m_ruby_console.rubyEngine.Runtime.IO.OutputWriter.WriteLine("TCRubyScriptPathBuilder.getPath: can't find valid path for {0} in:\n {1}\n {2}\n", strPath, pathDoc, pathCurr);
                            // On failure the name is returned unchanged, so the caller receives a
                            // path that does not exist and must handle that itself.
                            return strPath;
                        }
                    }
                }
            }
        }
    }

    public class TCBridge : ITurboCADTool {
        static private string section_name = "RubySettings";
        static private string console_key = "ShowConsole";
        static private TCBridge owner = null;
        static private RubyConsole ruby = null;
        private TC_Module sketchup;

        [DllImport("tcxmlini.dll", EntryPoint = "tcGetMyDocsPathEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
        private static extern IntPtr tcGetMyDocsPathEx();

        /// <summary>
        /// Only return the TCDotNet Brige description; end TurboCAD
        /// will use this string to show an explicative text in
        /// the Status Bar for Modifiable buttons of your added tools
        /// </summary>
        public string Description {
            get { return "TurboCAD Scripting module"; }
        }

        public TC_Module Sketchup {
            get { return this.sketchup; }
            private set { this.sketchup = value; }
        }
        /// <summary>
        /// This function should return info regarding the tool within the
        /// TCDotNetInterface; of particular note are the menu, tooolbar and the
        /// command name (the command name should be unique an is used to
        /// dynamically bind the functionality to a key that will be used
        /// to cross reference menu and toolbar buttons)
        /// </summary>
        /// <param name="ToolInfo"></param>
        /// <returns></returns>
        public bool GetToolInfo(out TurboCADToolInfo ToolInfo) {
            // The console is created here rather than in Initialize because the host asks for tool
            // info first and the menu names come from the console; it is shared by all instances
            // through the static field.
            if (null == TCBridge.ruby) {
                TCBridge.ruby = new RubyConsole();
            }

            ToolInfo = new TurboCADToolInfo();

            // The command name is the main menu name and the sub menu name joined by a newline.
            StringBuilder CommandName = new StringBuilder(ruby.getMainMenuName());
            CommandName.Append("\n");
            CommandName.Append(ruby.getSubMenuName());
            ToolInfo.CommandName = CommandName.ToString();
            // The internal command string must stay unique and unchanged, since the host uses it
            // to bind the menu and toolbar buttons to this tool.
            ToolInfo.InternalCommand = "CMD_D79ACD93_91AD_4892_925E_65D2F411ED65"; ;
            ToolInfo.MenuCaption = ruby.getSubMenuName();
            ToolInfo.ToolbarName = ruby.getSubMenuName();
            ToolInfo.ToolTip = ruby.getSubMenuName();
            ToolInfo.bEnabled = true;
            ToolInfo.bWantsUpdates = true;

            return true;
        }

        /// <summary>
        /// You may do any and all additional initialization here; this function
        /// is called once (per TurboCAD session) when the specific tool is
        /// activated from within the TCDotNetInterface by ActivateProgram()
        /// </summary>
        /// <param name="Context">
        /// The TurboCAD tool object; its Application is the TurboCAD Application Object
        /// </param>
        /// <returns></returns>
        //Shows TurboCAD Scripting Console
        public bool Initialize(ZENVANIX.Tool Context) {
            // Only the instance that owns the shared console sets it up, so a later instance skips
            // it while the owner is still active; Terminate releases ownership.
            if(TCBridge.owner != null && TCBridge.owner != this) {
                return true;
            }
            TCBridge.owner = this;

            TCBridge.ruby.initRuby();
            ZENVANIX.Application turbocad = Context.Application as ZENVANIX.Application;

            // sketchup items
            Sketchup = new TC_Module();
            Sketchup.init_module(turbocad);
            // Both assemblies are loaded into the Ruby runtime before any script runs, so the
            // require below can resolve the .NET types it uses.
            ruby.rubyEngine.Runtime.LoadAssembly(Assembly.GetExecutingAssembly());
            ruby.rubyEngine.Runtime.LoadAssembly(Assembly.GetAssembly(typeof (TC_Module)));
            ruby.setVariable("TCad", this);
            ruby.setVariable("Application", turbocad);
            ruby.setVariable("TCApplication", turbocad);
            // paths fixup according to standard installation and options dialog settings
            string assemblyPath = Assembly.GetCallingAssembly().Location;
            string path = assemblyPath.Remove(assemblyPath.LastIndexOf('\\'));
            string pathDoc = Marshal.PtrToStringBSTR(TCBridge.tcGetMyDocsPathEx());
            ruby.setVariable("TCRubyScriptsLastFolder", pathDoc + "\\RubyScripts"); 
            TCRubyScriptPathBuilder rubyPsb = new TCRubyScriptPathBuilder(ruby);
            ruby.setVariable("TCRubyScriptsPathBuilder", rubyPsb);
            // let's go
            ruby.ClearAndSetRubyIncludePathes(path, pathDoc);
            // The Sketchup module is required before startup scripts are loaded, because those
            // scripts may depend on it.
            ruby.RunScript("require 'Sketchup'",true,false);
            ruby.FindAndLoadRubyScripts(pathDoc);
            // last step - load console window state from profile
            int s_v = turbocad.GetProfileInt(TCBridge.section_name, TCBridge.console_key, 1);
            if (0 == s_v) {
                ruby.Hide();
            }else{
                ruby.Show();
            }
            turbocad = null;
            return true;
        }

        public TC_API.TC_Module GetTcModule() {
            return this.Sketchup;
        }

        public void AddMenuName(string menu_name) {
            ruby.addMenuName(menu_name);
        }
        /// <summary>
        /// The Run function of your tool is called when the button or menuitem
        /// which you installed by returning TurboCADToolInfo from the function
        /// GetToolInfo() is pressed by the user; it toggles the visibility of
        /// the scripting console
        /// </summary>
        /// <param name="Context">
        /// The TurboCAD tool object
        /// </param>
        /// <returns></returns>
        public bool Run(ZENVANIX.Tool Context) {
            // The button toggles between Visible and Hidden, and the window object is kept;
            // UpdateToolStatus shows the button as checked whenever IsVisible is true.
            if (ruby.IsVisible) {
                ruby.Visibility = System.Windows.Visibility.Hidden;
            } else {
                ruby.Visibility = System.Windows.Visibility.Visible;
            }
            return true;
        }

        /// <summary>
        /// You may do any and all additional clean-up here; this function is
        /// called once (per TurboCAD session) when the specific tool is
        /// deactivated from within the TCDotNetInterface by DeactivateProgram()
        /// </summary>
        /// <param name="Context">
        /// The TurboCAD tool object; its Application is the TurboCAD Application Object
        /// </param>
        public void Terminate(ZENVANIX.Tool Context) {
            // Only the owning instance writes the profile and tears down the shared console, which
            // mirrors the guard in Initialize.
            if (TCBridge.owner != this) {
                return;
            }
            TCBridge.owner = null;
            // get profile section and value
            if (TCBridge.ruby != null) {
                // store console state in turbocad profile folder
                ZENVANIX.Application turbocad = Context.Application as ZENVANIX.Application;
                // A visible console is stored as 1 and a hidden one as 0, which matches the test
                // in Initialize.
                int s_v = Convert.ToInt32(ruby.IsVisible);
                turbocad.PutProfileInt(TCBridge.section_name, TCBridge.console_key, s_v);
            // The script variables are cleared before the engine is closed so that scripts no
            // longer reference the host objects.
            ruby.setVariable("TCad", null);
            ruby.setVariable("Application", null);
            ruby.setVariable("TCApplication", null);
            ruby.setVariable("TCRubyScriptsPathBuilder", null);
            this.sketchup = null;
            turbocad = null;
                ruby.Close();
                ruby.closeRuby();
                // The static field is reset so that a later GetToolInfo call creates a fresh
                // console.
                TCBridge.ruby=null;
                GC.Collect();
                GC.WaitForFullGCComplete();
            }
        }

        ///<summary>
        /// Update function of your Tool whenever the TurboCAD Interface
        /// needs to be updated.
        /// NOTE: This function is called often. So keep it efficent.
        /// </summary>
        /// <param name="Context">
        /// The TurboCAD tool object
        /// </param>
        /// <param name="Enabled">
        /// TurboCAD will check this flag value which must be set by you each time
        /// this function is called to determine graphically whether your modified
        /// toolbar button should be shown as enabled or disabled; true means
        /// enabled; false means disabled
        /// </param>
        /// <param name="Checked">
        /// TurboCAD will check this flag value which must be set by you each time
        /// this function is called to determine graphically whether your modified
        /// toolbar button should be shown as checked or unchecked; true means
        /// checked; false means unchecked
        /// </param>
        /// <returns>
        /// Returns bool to indicate success/failure state
        /// </returns>
        public bool UpdateToolStatus(ZENVANIX.Tool Context, ref bool Enabled, ref bool Checked)
        {
            Enabled = true;
            // This reads the shared console without a null check, so it depends on GetToolInfo
            // having created it and Terminate not having cleared it yet.
            if (ruby.IsVisible) {
                Checked = true;
            } else {
                Checked = false;
            }

            return true;
        }
    }
}
