namespace ObteRex
{
    /// <summary>
    /// The mode a UIFactory runs its panel in; UIFactory keeps one in m_uiMode and reads none.
    /// </summary>
    public enum UIMode
    {
    }
}
