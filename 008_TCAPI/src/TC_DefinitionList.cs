using ZENVANIX;
using TC_API;


namespace TC_API
{
    public class TC_DefinitionList : TC_Entity
    {
        private Blocks data_;
        /// <summary>
        /// Static, so counters are shared by all lists and names stay distinct across models within
        /// the process.
        /// </summary>
        private static int uniq_id_;

        public TC_DefinitionList(Blocks blocks, TC_Model tc_model)
            : base(null, tc_model)
        {
            data_ = blocks;
        }

        // creates new component
        public TC_ComponentDefinition add(string name)
        {
            // could check return values
            TC_ComponentDefinition ans = null;
            // Blocks.Add is called with the graphic of a zero-length line at the origin; the line
            // is added to the model's entities before it is handed over.
            TC_Entity dummy =
                tc_model.entities().add_line(
                new TC_Vector3d(0, 0, 0),
                new TC_Vector3d(0, 0, 0));

            Block ans1 = 
                data_.Add(name, dummy.get_graphic(), 0, 0, 0);

            if (ans1 != null)
            {
                ans = new TC_ComponentDefinition(ans1, tc_model);
            }

            return ans;
        }

        public bool add_observer()
        {
            // no observers in top level api
            // (but observers are added in TC_Entities)
            return false;
        }

        // gets the tcmodel component
        public TC_ComponentDefinition at(int key)
        {
            TC_ComponentDefinition ans = null;
            // The key goes straight to the Blocks indexer. Null is returned when the indexer
            // yields null.
            Block b = data_[key];
            if (b != null)
            {
                ans = new TC_ComponentDefinition(b, tc_model);

            }
            return ans;
        }

        // returns the number of blocks
        public int count()
        {
            return data_.Count;
        }
        public int length()
        {
            return count();
        }

        // loads from file
        public TC_ComponentDefinition load(string path)
        {
            return null;
        }

        public bool load_from_url(string url)
        {
            return false;
        }

        public bool purge_unused()
        {
            // scheinbar nicht vorhanden
            return false;
        }

        public bool remove_observer()
        {
            // no observers at top level (but in TC_Entities?)
            return false;
        }


        // creates a unique name
        public string unique_name(string base_name)
        {
            // Output is base_name + "def_" + counter, for example "Boxdef_0" and then "Boxdef_1".
            // A null base_name throws.
            string name = string.Copy(base_name);
            string temp_str;
            name += "def_";
            temp_str = (uniq_id()).ToString();
            name += temp_str;

            return name;
        }

        private static int uniq_id()
        {
            // Post-increment means the first name uses 0. This is not thread-safe.
            return uniq_id_++;
        }
    }
}
