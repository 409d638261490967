using System;
using DocumentFormat.OpenXml.Packaging;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xl/sharedStrings.xml 部件
    /// </summary>
    public class PStringTable
    {
        private SharedStringTablePart m_part = null;

        public PStringTable(SharedStringTablePart part)
        {
            m_part = part;
        }

        public StringTable StringTable()
        {
            // This relies on an implicit conversion from the library's SharedStringTable to
            // StringTable.
            return m_part.SharedStringTable;
        }
    }
}
