/*
 * A model dictionary stub: at and delete_key return an empty string and set_at does nothing. Its
 * constructor is private, so only the class itself can create one.
 */
using ZENVANIX;


namespace TC_API
{
    public class TC_ModelAttributeDictionary : TC_AttributeDictionary
    {
        private TC_ModelAttributeDictionary(string name)
            : base(name)
        {
        }

        public override string at(string key)
        {
            return "";
        }

        public override void set_at(string index, string attribute)
        {
        }


        public override string delete_key(string key)
        {
            return "";
        }
    }
}
