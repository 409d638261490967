/*
 * Typed list classes for API results. The edge, entity, face, loop and vertex lists register with
 * TcObjsManager when constructed. In their finalizers they unregister and then dispose every
 * element they hold. The double, int, string and vector lists are plain List subclasses with no
 * such handling.
 */
using System.Collections.Generic;
namespace TC_API
{
public class TC_DoubleArray : List<double>
{
};

public class TC_EdgeArray : List<TC_Edge>
{
    public TC_EdgeArray()
    {
        TcObjsManager.Add(this);
    }

    ~TC_EdgeArray()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    /// <summary>
    /// Disposes each edge still held, so edges placed in this list are released along with it; the
    /// list itself is not cleared.
    /// </summary>
    public void Dispose()
    {
        foreach (TC_Edge edge in this)
        {
            edge.Dispose();
        }
    }
};

public class TC_EntityArray : List<TC_Entity>
{
    public TC_EntityArray()
    {
        TcObjsManager.Add(this);
    }

    ~TC_EntityArray()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    /// <summary>
    /// Each entity in the list is disposed in order; the same pattern holds for the face, loop and
    /// vertex lists below.
    /// </summary>
    public void Dispose()
    {
        foreach (TC_Entity entity in this)
        {
            entity.Dispose();
        }
    }
};

public class TC_IntArray : List<int>
{
};

public class TC_FaceArray : List<TC_Face>
{
    public TC_FaceArray()
    {
        TcObjsManager.Add(this);
    }

    ~TC_FaceArray()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    public void Dispose()
    {
        foreach (TC_Face face in this)
        {
            face.Dispose();
        }
    }
};

public class TC_LoopArray : List<TC_Loop>
{
    public TC_LoopArray()
    {
        TcObjsManager.Add(this);
    }

    ~TC_LoopArray()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    public void Dispose()
    {
        foreach (TC_Loop loop in this)
        {
            loop.Dispose();
        }
    }
};

public class TC_StringArray : List<string>
{
};

public class TC_Vector3dArray : List<TC_Vector3d>
{
};

public class TC_VertexArray : List<TC_Vertex>
{
    public TC_VertexArray()
    {
        TcObjsManager.Add(this);
    }

    ~TC_VertexArray()
    {
        TcObjsManager.Remove(this);
        Dispose();
    }

    public void Dispose()
    {
        foreach (TC_Vertex vertex in this)
        {
            vertex.Dispose();
        }
    }
};

} /// namespace TC_API
