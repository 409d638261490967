using ZENVANIX;


// top of the hierarchy, basic functions
namespace TC_API
{
    /// <summary>
    /// Base for named key/value stores. Keys and values are all strings, and the name selects which
    /// keys belong to this dictionary.
    /// </summary>
    public abstract class TC_AttributeDictionary
    {
        protected string name_;

        // returns the value of the key
        public abstract string at(string key);
        
        // sets the value of a key
        public abstract void set_at(string index, string attribute);
        
        // removes a key/value pair from dictionary
        public abstract string delete_key(string key);


        public TC_AttributeDictionary(string name)
        {
            name_ = name;
        }

        public string name()
        {
            return name_;
        }

        public void set_name(string new_name)
        {
            name_ = new_name;
        }
    }

}
