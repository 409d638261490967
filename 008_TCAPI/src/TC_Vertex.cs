namespace TC_API
{
    /// <summary>
    /// An end point of an edge, held in TC_VertexArray.
    /// </summary>
    public class TC_Vertex : TC_Entity
    {
    }
}
