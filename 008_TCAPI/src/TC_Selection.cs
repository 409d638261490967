/*
 * Wraps a ZENVANIX selection and its model, turning selected graphics into entity wrappers and
 * matching entities against the selection by graphic ID. Each instance registers with
 * TcObjsManager on construction and unregisters in its finalizer, which also disposes the
 * selection.
 */
using System.Collections.Generic;
namespace TC_API
{
public class TC_Selection 
{
	private TC_API.TC_Model tc_model;
	private ZENVANIX.Selection tc_selection;
	
	public TC_Selection(ZENVANIX.Selection s, TC_API.TC_Model m) {
		TC_API.TcObjsManager.Add(this);
		tc_selection = s;
		tc_model = m;
	}
	
	~TC_Selection() {
		TC_API.TcObjsManager.Remove(this);
		Dispose();
	}
	
	/// <summary>
	/// Clears both references, so a later call finds nothing left to dispose.
	/// </summary>
	internal void Dispose() {
		if (tc_selection != null) {
			tc_selection.Dispose();
			tc_selection = null;
		}
		if (tc_model != null) {
			tc_model = null;
		}
	}
	
	/// <summary>
	/// Indexing follows ZENVANIX selection order; a null graphic yields null instead of an entity.
	/// </summary>
	public TC_API.TC_Entity at(int i) {
		TC_API.TC_Entity e = null;
		ZENVANIX.Graphic g = tc_selection[i];
		if (g != null) {
			e = Utility.toEntity(g, tc_model);
		}
		return e;
	}
	
	public int count() {
		return tc_selection.Count;
	}
	
	public int length() {
		return count();
	}
	
	public int nitems() {
		return count();
	}
	
	public void add(TC_API.TC_Entity entity) {
		tc_selection.AddGraphic(entity.tc_graphic, 0, 0);
	}
	
	public void clear() {
		tc_selection.Clear(default(ZENVANIX.VelrilinGraphicFlags));
	}
	
	/// <summary>
	/// Matches by graphic ID, since each ZENVANIX call gives a new wrapper.
	/// </summary>
	public bool contains(TC_API.TC_Entity entity) {
		for (int i=0;i<tc_selection.Count;i++) {
			if (entity.tc_graphic.ID == tc_selection[i].ID) {
				return true;
			}
		}
		return false;
	}
	
	public bool is_empty() {
		if (count()==0) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool is_include(TC_API.TC_Entity entity) {
		return contains(entity);
	}
	
	public TC_API.TC_Model model() {
		return tc_model;
	}
	
	public bool remove(TC_API.TC_Entity entity) {
		for (int i=0;i<tc_selection.Count;i++) {
			if (entity.tc_graphic.ID == tc_selection[i].ID) {
				// Removes only the first match and stops, so a graphic listed twice stays selected
				// once.
				tc_selection.Remove(i);
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Takes the first graphic out of the selection and wraps it as a plain TC_Entity rather than
	/// through Utility.toEntity as at does, so no Edge, Text or Group subtype is chosen.
	/// </summary>
	public TC_API.TC_Entity shift() {
		TC_API.TC_Entity e = null;
		ZENVANIX.Graphic g = tc_selection.Remove(0);
		if (g != null) {
			e = new TC_Entity(g, tc_model);
		}
		return e;
	}
}
}
