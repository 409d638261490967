/*
 * Keeps, per wrapper type, a list of COM IUnknown pointers that identify wrapper objects, and
 * disposes them in bulk on request. AddObject_ and RemoveObject_ record or drop an object's
 * pointer. CleanUp turns each stored pointer back into its object, passes it to CleanUp_ and
 * removes the entry. Each subclass overrides CleanUp_ to call Dispose on its own wrapper type.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENVANIX;

namespace TC_API
{
    //----------------------------------------------------------------------
    #region TcObjsManager ////////////////////////////////////////////////
    internal class ObjsManager<T> : List<IntPtr>
    {
        public void AddObject_(T o)
        {
            // GetIUnknownForObject adds a COM reference that Release drops at once, so the list
            // stores only the pointer value and holds no reference of its own.
            IntPtr p = Marshal.GetIUnknownForObject(o); this.Add(p); Marshal.Release(p);
        }
        public void RemoveObject_(T o)
        {
            // List.Remove drops only the first equal pointer, and does nothing if the object was
            // never added.
            IntPtr p = Marshal.GetIUnknownForObject(o); this.Remove(p); Marshal.Release(p);
        }
        /// <summary>
        /// Everything from index i to the end is cleaned up. RemoveAt(i) shifts later entries down,
        /// so i never advances. For example, with five entries, CleanUp(2) handles entries 2, 3 and
        /// 4 and leaves a count of 2; CleanUp(0) empties the list.
        /// </summary>
        public void CleanUp(int i)
        {
            while (i < this.Count())
            {
                IntPtr p = this.ElementAt(i);
                T o = (T)Marshal.GetObjectForIUnknown(p);
                CleanUp_(o);
                this.RemoveAt(i);
            }
        }
        /// <summary>
        /// The base version does nothing, so an ObjsManager&lt;T&gt; used directly only forgets its
        /// pointers during CleanUp.
        /// </summary>
        public virtual void CleanUp_(T o) { }
    }
    internal class TC_ModuleObjsManager : ObjsManager<TC_Module>
    {
        public override void CleanUp_(TC_Module o)
        {
            o.Dispose();
        }
    }
    internal class TC_ModelObjsManager : ObjsManager<TC_Model>
    {
        public override void CleanUp_(TC_Model o)
        {
            o.Dispose();
        }
    }
    internal class TC_EntitiesObjsManager : ObjsManager<TC_Entities>
    {
        public override void CleanUp_(TC_Entities o)
        {
            o.Dispose();
        }
    }
    internal class TC_LayersObjsManager : ObjsManager<TC_Layers>
    {
        public override void CleanUp_(TC_Layers o)
        {
            o.Dispose();
        }
    }
    internal class TC_SelectionObjsManager : ObjsManager<TC_Selection>
    {
        public override void CleanUp_(TC_Selection o)
        {
            o.Dispose();
        }
    }
    internal class TC_EdgeArrayObjsManager : ObjsManager<TC_EdgeArray>
    {
        public override void CleanUp_(TC_EdgeArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_EntityArrayObjsManager : ObjsManager<TC_EntityArray>
    {
        public override void CleanUp_(TC_EntityArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_FaceArrayObjsManager : ObjsManager<TC_FaceArray>
    {
        public override void CleanUp_(TC_FaceArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_LoopArrayObjsManager : ObjsManager<TC_LoopArray>
    {
        public override void CleanUp_(TC_LoopArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_VertexArrayObjsManager : ObjsManager<TC_VertexArray>
    {
        public override void CleanUp_(TC_VertexArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_GraphicSetArrayObjsManager : ObjsManager<TC_GraphicSetArray>
    {
        public override void CleanUp_(TC_GraphicSetArray o)
        {
            o.Dispose();
        }
    }
    internal class TC_LayerObjsManager : ObjsManager<TC_Layer>
    {
        public override void CleanUp_(TC_Layer o)
        {
            o.Dispose();
        }
    }
    internal class TC_ViewObjsManager : ObjsManager<TC_View>
    {
        public override void CleanUp_(TC_View o)
        {
            o.Dispose();
        }
    }
    #endregion ///////////////////////////////////////////////////////////
}
