namespace TC_API
{

public class PropertiesWrapper
{
    private ZENVANIX.Properties properties_;
    public PropertiesWrapper(ZENVANIX.Properties props)
    {
        properties_ = props;
    }

    /// <summary>
    /// Always adds a new property named by the dict/key pattern; it does not check for an existing
    /// one.
    /// </summary>
    public void CreateAttribute(string dict_name, string key, string value)
    {
        string pattern = TC_EntityAttributeDictionary.MakePattern(dict_name, key);
        // Add takes the value by ref as object, so it is boxed into a local first.
        object value_obj = value;
        properties_.Add(pattern, ref value_obj);
    }

    /// <summary>
    /// The value stored under the dict/key pattern as a string, or null when there is none.
    /// </summary>
    public string GetAttribute(string dict_name, string key)
    {
        int i = IndexOf(properties_, TC_EntityAttributeDictionary.MakePattern(dict_name, key));
        return i < 0 ? null : System.Convert.ToString(properties_[i].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Updates an existing attribute; false when there is none to update.
    /// </summary>
    public bool SetAttribute(string dict_name, string key, string value)
    {
        int i = IndexOf(properties_, TC_EntityAttributeDictionary.MakePattern(dict_name, key));
        if (i < 0)
        {
            return false;
        }
        properties_[i].Value = value;
        return true;
    }

    /// <summary>
    /// Position of the property with exactly this name, or -1.
    /// </summary>
    internal static int IndexOf(ZENVANIX.Properties props, string name)
    {
        for (int i = 0; i < props.Count; i++)
        {
            if (props[i].Name == name)
            {
                return i;
            }
        }
        return -1;
    }
}

} /// namespace TC_API
