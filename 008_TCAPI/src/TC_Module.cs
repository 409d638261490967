/*
 * Wraps a ZENVANIX application handle, which stays null until init_module supplies one. Each
 * method that uses the application checks that handle first and otherwise returns null, false or
 * 0. From the application the module gets the active model, new drawings, undo, version data and
 * profile settings. Break edges, extension registration, locale and pro status return fixed
 * answers. Instances register with TcObjsManager when built; the finalizer unregisters them and
 * then releases the application through Dispose.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_Module
    {
        private ZENVANIX.Application tc_app;

        public TC_Module()
        {
            TcObjsManager.Add(this);
            tc_app = null;
        }

        ~ TC_Module()
        {
            TcObjsManager.Remove(this);
            Dispose();
        }

        // Dispose
        internal void Dispose()
        {
            // Dispose sets tc_app to null, so a second call does nothing and is_valid then reports
            // false.
            if (tc_app != null)
            {
                // Dispose COM objects
                tc_app.Dispose();
                tc_app = null;
            }
        }

        /// <summary>
        /// Dispose unused TC_Objects
        /// </summary>
        /// <param name="i">0:dispose the number of objects added 100 - 0:dispose all objects</param>
        public void CleanUp(int i)
        {
            TcObjsManager.CleanUp(i);
        }

        // retrieves active model
        public TC_Model active_model()
        {
            // Each call wraps the active drawing in a new TC_Model. The result is null when no
            // application is set or no drawing is active.
            TC_Model am = null;
            if (tc_app != null)
            {
                Drawing d = tc_app.ActiveDrawing;
                if (d != null)
                {
                    am = new TC_Model(d);
                }
            }

            return am;
        }

        public string app_name()
        {
            if (tc_app != null)
            {
                return tc_app.Name;
            }
            return null;
        }

        // assuming break edges is a standard, so returning false
        public bool break_edges()
        {
            return false;
        }

        public bool set_break_edges(bool enable)
        {
            return false;
        }

        // returns if this module is valid					
        public bool is_valid()
        {
            // app object exists  ?
            if (tc_app == null)
            {
                return false;
            }
            return true;
        }

        // interface kind init function
        public void init_module(ZENVANIX.Application app)
        {
            // Call this before anything else that needs the application; until then those methods
            // return null, false or 0.
            tc_app = app;
        }

        public bool register_extension(
            SketchupExtention extention, 
            bool registered)
        {
            return false;
        }
        
        // creates a new file from scratch										
        public TC_Module file_new()
        {
            // returns this instead of a module
            // drawing wrapper
            if (tc_app != null)
            {
                // Adding to the application's drawing collection creates the new file. The module
                // itself is returned, or null when there is no application or no drawing
                // collection.
                Drawings ds = null;
                ds = tc_app.Drawings;
                if (ds != null)
                {
                    ds.Add();
                    return this;
                }
            }

            return null;
        }

        public string get_locale()
        {
            return "en";
        }

        public bool is_pro()
        {
            return false;
        }

        // Undo
        public void undo()
        {
            if (tc_app != null)
            {
                // Asks the application to undo exactly one step.
                tc_app.Undo(1);
            }
        }

        public string version()
        {
            if (tc_app != null)
            {
                return tc_app.Version;
            }
            return null;
        }

        public int version_number()
        {
            if (tc_app != null)
            {
                // A dotted version string such as "1.2" yields its leading (major) number.
                string v = version();
                // int.Parse throws when the part before the first dot is not a plain integer, for
                // example a version that starts with letters.
                int dot = v.IndexOf('.');
                return int.Parse(dot >= 0 ? v.Substring(0, dot) : v);
            }
            return 0;
        }

        public void setProfileString(
            string section, 
            string name, 
            string value)
        {
            if (tc_app != null)
            {
                tc_app.PutProfileString(section, name, value);
            }
        }

        public string getProfileString(
            string section, 
            string name, 
            string default_value)
        {
            // Without an application the result is null, not default_value.
            string val = null;
            if (tc_app != null)
            {
                val = 
                    tc_app.GetProfileString(
                        section, 
                        name, 
                        default_value);
            }
            return val;
        }
            
        public void setProfileInt(
            string section, 
            string name, 
            int value)
        {
            if (tc_app != null)
            {
                tc_app.PutProfileInt(section, name, value);
            }
        }

        public int getProfileInt(
            string section, 
            string name, 
            int default_value)
        {
            // Without an application the result is 0, not default_value.
            int val = 0;
            if (tc_app != null)
            {
                val = tc_app.GetProfileInt(section, name, default_value);
            }

            return val;
        }
    }

    /// <summary>
    /// Has only an empty constructor; register_extension accepts one and returns false without
    /// reading it.
    /// </summary>
    public class SketchupExtention
    {
        public SketchupExtention()
        {
        }
    }
}
