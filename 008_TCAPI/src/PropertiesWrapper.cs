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
}

} /// namespace TC_API
