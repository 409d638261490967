/*
 * Wraps one OpenXml merge cell entry, whose Reference holds the merged range, such as "A1:C3"; the
 * getter returns null when nothing is wrapped, and Dispose only drops the reference.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    /// <summary>
    /// 合并单元格
    /// </summary>
    public class MergeCell: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.MergeCell m_implobj = null;

        public MergeCell(DocumentFormat.OpenXml.Spreadsheet.MergeCell implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.MergeCell(MergeCell obj)
        {
            // obj must not be null, since its field is read directly; each conversion the other
            // way allocates a new wrapper.
            return obj.m_implobj;
        }

        public static implicit operator MergeCell(DocumentFormat.OpenXml.Spreadsheet.MergeCell implobj)
        {
            return new MergeCell(implobj);
        }

        /// <summary>
        /// 合并引用的区域
        /// </summary>
        public DocumentFormat.OpenXml.StringValue Reference
        {
            get
            {
                return this.m_implobj == null ? null : this.m_implobj.Reference;
            }
        }
    }
}
