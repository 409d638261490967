/*
 * Wraps a single OpenXml unsigned integer value, with implicit conversions both ways and a Dispose
 * that only drops the reference; it adds no other behavior.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    public class BorderId: IDisposable
    {
        private DocumentFormat.OpenXml.UInt32Value m_implobj = null;

        public BorderId(DocumentFormat.OpenXml.UInt32Value implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.UInt32Value(BorderId obj)
        {
            // obj must not be null, since its field is read directly.
            return obj.m_implobj;
        }

        public static implicit operator BorderId(DocumentFormat.OpenXml.UInt32Value implobj)
        {
            return new BorderId(implobj);
        }
    }
}
