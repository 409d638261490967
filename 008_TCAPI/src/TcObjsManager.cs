using System.Collections.Generic;

namespace TC_API
{
    /// <summary>
    /// The wrappers scripts made, in the order they were made, so that CleanUp can dispose all those
    /// made after a given point. It keeps managed references: a list of COM pointers to the wrappers
    /// (ObjsManager) would keep Mono from finalizing them. Each one is disposed by its type's manager.
    /// </summary>
    internal static class TcObjsManager
    {
        static readonly List<object> objs = new List<object>();

        public static void Add(object o)
        {
            lock (objs) objs.Add(o);
        }

        public static void Remove(object o)
        {
            lock (objs) objs.Remove(o);
        }

        /// <summary>
        /// Disposes and forgets every object from index i on; 0 disposes them all.
        /// </summary>
        public static void CleanUp(int i)
        {
            List<object> tail;
            lock (objs)
            {
                if (i < 0) i = 0;
                if (i >= objs.Count) return;
                tail = objs.GetRange(i, objs.Count - i);
                objs.RemoveRange(i, objs.Count - i);
            }
            foreach (object o in tail)
            {
                switch (o)
                {
                    case TC_Module m: new TC_ModuleObjsManager().CleanUp_(m); break;
                    case TC_Model m: new TC_ModelObjsManager().CleanUp_(m); break;
                    case TC_Entities e: new TC_EntitiesObjsManager().CleanUp_(e); break;
                    case TC_Layers l: new TC_LayersObjsManager().CleanUp_(l); break;
                    case TC_Selection s: new TC_SelectionObjsManager().CleanUp_(s); break;
                    case TC_EdgeArray a: new TC_EdgeArrayObjsManager().CleanUp_(a); break;
                    case TC_EntityArray a: new TC_EntityArrayObjsManager().CleanUp_(a); break;
                    case TC_FaceArray a: new TC_FaceArrayObjsManager().CleanUp_(a); break;
                    case TC_LoopArray a: new TC_LoopArrayObjsManager().CleanUp_(a); break;
                    case TC_VertexArray a: new TC_VertexArrayObjsManager().CleanUp_(a); break;
                    case TC_GraphicSetArray a: new TC_GraphicSetArrayObjsManager().CleanUp_(a); break;
                    case TC_Layer l: new TC_LayerObjsManager().CleanUp_(l); break;
                    case TC_View v: new TC_ViewObjsManager().CleanUp_(v); break;
                }
            }
        }
    }
}
