/*
 * Holds a regen name and a description alongside a boxed value-type field.
 */
using System;

class TurboCADRegenInfo
{
    public String m_sRegenName;
    public String m_sDescription;
    public ValueType m_Giud;
}
