/*
 * Wraps a layer collection. It registers with TcObjsManager on construction and unregisters in the
 * finalizer, which also disposes the collection. Each call to add or at hands out a new TC_Layer
 * wrapper. The bulk hide and lock methods walk every layer by index.
 */
namespace TC_API
{

public class TC_Layers
{
    public TC_Layers(ZENVANIX.Layers velrilin_layers_object, TC_Model model)
    {
        TcObjsManager.Add(this);
        tc_layers = velrilin_layers_object;
        tc_model = model;
    }

    ~TC_Layers()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    /// <summary>
    /// Both references are cleared after the first call, so later calls do nothing.
    /// </summary>
    internal void Dispose()
    {
        if (tc_layers != null)
        {
            tc_layers.Dispose();
            tc_layers = null;
        }
        if (tc_model != null)
        {
            tc_model = null;
        }
    }

    public TC_Layer add(string name)
    {
        ZENVANIX.Layer layer = tc_layers.Add(name, true, true, false, 0, 0);
        return new TC_Layer(layer,tc_model);
    }

    public TC_Layer at(int index)
    {
        TC_Layer result_layer = null;
        ZENVANIX.Layer velrilin_layer = tc_layers[index];
        result_layer = new TC_Layer(velrilin_layer,tc_model);
        return result_layer;
    }

    public int count()
    {
        return tc_layers.Count;
    }

    public int length()
    {
        return count();
    }

    /// <summary>
    /// Recurses with a numbered candidate each time the current candidate names an existing layer.
    /// Example: base "Wall" with layers "Wall" and "Wall #1" tries "Wall #1", then "Wall #2", and
    /// returns "Wall #2". When the base name itself is free the result is still numbered, as "Wall
    /// #0".
    /// </summary>
    System.Text.StringBuilder unique_name_recursive(System.Text.StringBuilder base_name, System.Text.StringBuilder new_base_name, int num)
    {
        int ind;
        for (ind = 0; ind < this.count(); ind++)
        {
            if (this.tc_layers[ind].Name == new_base_name.ToString())
            {
                System.Text.StringBuilder numbered_name = new System.Text.StringBuilder();
                numbered_name.AppendFormat("{0} #{1}", base_name, num + 1);
                return this.unique_name_recursive(base_name, numbered_name, num + 1);
            }
        }
        System.Text.StringBuilder unique_name = new System.Text.StringBuilder();
        unique_name.AppendFormat("{0} #{1}", base_name, num);
        return unique_name;
    }

    public string unique_name(string base_name)
    {
        System.Text.StringBuilder base_name_builder = new System.Text.StringBuilder(base_name);
        return this.unique_name_recursive(base_name_builder, base_name_builder, 0).ToString();
    }
    
	public bool purge_unused()
	{
    	return false;
	}

	public void hide_all(bool hide)
	{
    	for (int i = 0; i < count(); i++)
        {
        	// Passing true makes each layer invisible; passing false makes each one visible.
        	at(i).get_tc_layer().Visible = !hide;
        }
	}

	public void lock_all(bool lock_it)
	{
    	for (int i = 0; i < count(); i++)
        {
        	// Locking is expressed through the layer's Frozen flag.
        	at(i).get_tc_layer().Frozen = lock_it;
        }
	}

    private ZENVANIX.Layers tc_layers;
    private TC_Model tc_model;
};

} /// namespace TC_API
