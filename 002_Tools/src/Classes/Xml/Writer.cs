/*
 * Builds an indented XML fragment in memory by forwarding calls to an XmlWriter that writes into a
 * StringBuilder. The writer is created by Clear, which the constructor calls. Write calls do
 * nothing while the writer is null. Close finishes the writer and returns the accumulated text.
 */
using System.Text;
using System.Xml;
using MELSALIO.RSS.Classes;

namespace MELSALIO.RSS.Classes.Xml
{
    public class Writer
    {
        XmlWriter m_oWriter = null;

        private bool m_bWriteEmptyValues = false;
        public bool WriteEmptyValues
        {
            get
            {
                return m_bWriteEmptyValues;
            }
            set
            {
                m_bWriteEmptyValues = value;
            }
        }

        private StringBuilder m_oBuilder = new StringBuilder();
        private XmlWriterSettings m_oSettings = new XmlWriterSettings();

        public Writer()
        {
            this.Clear();
        }

        public void Clear()
        {
            m_oSettings.Indent = true;
            m_oSettings.Encoding = Encoding.UTF8;
            // No <?xml ...?> declaration is written, so the result is a bare fragment.
            m_oSettings.OmitXmlDeclaration = true;
            if (m_oWriter != null)
            {
                // The old writer is closed before the builder is emptied, so whatever it still had
                // buffered is flushed into the text being discarded rather than into the new
                // document.
                m_oWriter.Close();
            }
            m_oBuilder.Length = 0;
            m_oWriter = XmlWriter.Create(m_oBuilder, m_oSettings);
        }

        public string Close()
        {
            if (m_oWriter != null)
            {
                m_oWriter.Close();
            }

            return m_oBuilder.ToString();
        }

        public void WriteRaw(string strValue)
        {
            if (m_oWriter == null)
            {
                return;
            }

            m_oWriter.WriteRaw(strValue);
        }

        public void WriteString(string strValue)
        {
            if (m_oWriter == null)
            {
                return;
            }

            m_oWriter.WriteString(strValue);
        }

        public void WriteStartElement(string strName)
        {
            if (m_oWriter == null)
            {
                return;
            }

            m_oWriter.WriteStartElement(strName);
        }

        public void WriteEndElement()
        {
            if (m_oWriter == null)
            {
                return;
            }

            m_oWriter.WriteEndElement();
        }

        /// <summary>
        /// Null values count as empty, and empty values are skipped unless WriteEmptyValues is
        /// true. WriteString escapes the text, unlike WriteRaw, which copies it unchanged.
        /// </summary>
        public void WriteElement(string strName, string strValue)
        {
            if (m_oWriter == null || strName == null || strName.Length < 1)
            {
                return;
            }

            if (strValue == null)
            {
                strValue = "";
            }

            if (!m_bWriteEmptyValues && (strValue.Length < 1))
            {
                return;
            }

            m_oWriter.WriteStartElement(strName);
            m_oWriter.WriteString(strValue);
            m_oWriter.WriteEndElement();
        }
    }
}
