using System;

using ZENVANIX;


namespace TC_API
{
    public class TC_EntityAttributeDictionary : TC_AttributeDictionary
    {
        /// <summary>
        /// Keys are stored as "#dict#&lt;name&gt;#&lt;key&gt;" in the entity's Properties.
        /// </summary>
        const string ATTR_DELIMITER = "#";

        private Properties properties_;

        public TC_EntityAttributeDictionary(
            Properties props, 
            string name) : base(name)
        {
            properties_ = props;
        }

        public override string at(string key)
        {
            PropertiesWrapper pWrapper = 
                new PropertiesWrapper(properties_);

            string str = pWrapper.GetAttribute(this.name_, key);

            return str;
        }

        public override void set_at(string key, string attribute)
        {
            PropertiesWrapper pWrapper = 
                new PropertiesWrapper(properties_);

            // Tries to update first and creates the attribute only if SetAttribute reports
            // failure.
            if (!pWrapper.SetAttribute(this.name_, key, attribute))
            {
                pWrapper.CreateAttribute(this.name_, key, attribute);
            }
        }

        /// <summary>
        /// Removes the key and returns its value, or null when the key is not there.
        /// </summary>
        public override string delete_key(string key)
        {
            string value = at(key);
            int i = PropertiesWrapper.IndexOf(properties_, MakePattern(name_, key));
            if (i >= 0)
            {
                properties_.Remove(i);
            }
            return value;
        }

        public TC_StringArray keys()
        {
            TC_StringArray ans = null;
            string pattern = MakePattern(name_);

            for (int i = 0; i < properties_.Count; ++i)
            {
                Property prop = properties_[i];
                int pos = 0;
                // An empty pattern means the tc_properties dictionary: pos stays 0, so every
                // property name is returned whole.
                if (pattern.Length > 0)
                {
                    // we have something other than the model user dictionary
                    pos = prop.Name.IndexOf(pattern);
                }

                // found pattern at beginning of string
                if (pos == 0)
                {
                    pos = pattern.Length;

                    // Returns null, not an empty array, when nothing matches; length() treats null
                    // as 0.
                    if (ans == null)
                    {
                        ans = new TC_StringArray();
                    }

                    // Strips the prefix. Example: "#dict#A#size" under dictionary "A" gives
                    // "size".
                    string tempkey = prop.Name.Substring(pos);
                    ans.Add(tempkey);
                }
            }
            return ans;
        }

        public int length()
        {
            TC_StringArray l=this.keys();
            return l == null ? 0 : l.Count;
        }

        public int size()
        {
            return this.length();
        }

        public TC_StringArray values()
        {
            TC_StringArray ans = null;
            TC_StringArray hash_keys = this.keys();
            if (hash_keys == null)
            {
                return ans;
            }
            // When keys() is non-null it holds at least one entry, so ans is allocated before the
            // loop reads from it.
            if (hash_keys.Count > 0)
            {
                ans = new TC_StringArray();
            }

            for(int i = 0; i<hash_keys.Count; i++)
            {
                string key = hash_keys[i];
                string val = at(key);
                ans.Add(val);
            }
            return ans;
        }

        /// <summary>
        /// For "tc_properties" the key is used as the full property name; any other dictionary gets
        /// the delimited prefix.
        /// </summary>
        public static string MakePattern(string dict_name, string key)
        {
            string pattern = "";
            if (dict_name == "tc_properties")
            {
                // the Model dictionary maps to the 
                // top level keys in the properties.
                // Certain key names are reserved in this dictionary
                // e.g. "metric", "import_scale_units",
                // "area_display_precision", "display_linewidths_in_pixels",
                // "export_scale_factor", "export_scale_units"
                // Modifications of these properties through 
                // the generic dictionaries are not allowed.
                pattern = key;
            }
            else
            {
                pattern = ATTR_DELIMITER + "dict" +
                    ATTR_DELIMITER + dict_name + 
                    ATTR_DELIMITER + key;
            }

            return pattern;
        }

        // pattern for a dictionary key without entity specification
        public static string MakePattern(string dict_name)
        {
            string pattern="";
            if(dict_name == "tc_properties") 
            {
                // the Model dictionary is mapping to the top level keys 
                // in the properties
                // Certain key names are reserved in this dictionary
                // e.g. "metric", "import_scale_units",
                // "area_display_precision", "display_linewidths_in_pixels",
                // "export_scale_factor", "export_scale_units"
                // Modifications of these properties through 
                // the generic dictionaries are not allowed.
                pattern = "";
            } 
            else 
            {
                pattern = ATTR_DELIMITER + "dict" 
                    + ATTR_DELIMITER + dict_name 
                    + ATTR_DELIMITER;
            }
            return pattern;
        }

        public static TC_AttributeDictionary 
            createDictionary(Properties props, string name)
        {

            TC_AttributeDictionary td = null;
            // The new property's initial value is the integer 0, passed by ref as Properties.Add
            // expects.
            object dummy = 0;

            string pattern=MakePattern(name);
            // Adds a property named with the bare prefix to mark that the dictionary exists; for
            // tc_properties the name is the empty string.
            Property p = props.Add(pattern, ref dummy);
            if (p != null)
            {
                td = new TC_EntityAttributeDictionary(props, name);
            }
	        return td;
        }
    }
}
