namespace Velrilin.Design.TurboViewer.Framework
{
    /// <summary>
    /// Nested inline in ObjectPropertyStruct; nothing reads its fields yet.
    /// </summary>
    public struct MapInfo
    {
    }
}
