namespace MELSALIO.RSS.Classes
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// RSS file
	/// </summary>
	public class File
	{
		#region Local variables

		/// <summary>
		/// Path to RSS file
		/// </summary>
		private string m_sPath = "";

		/// <summary>
		/// Tells if file has unsaved changes
		/// </summary>
		private bool m_bChanged = false;

	    /// <summary>
	    /// Root of XML document with channels
	    /// </summary>
	    private KeyValuesChannels m_oChannels = new KeyValuesChannels();

		/// <summary>
		/// Namespace declarations of the rss root element, as written in XML
		/// </summary>
		private string m_strNamespaces = "";

		#endregion

		#region Public access methods

		/// <summary>
		/// Gets or sets current file path
		/// </summary>
		public string FilePath
		{
			get
			{
				return m_sPath;
			}
			set
			{
				m_sPath = value;
			}
		}

		/// <summary>
		/// Gets or sets (take note!) if file has unsaved changes
		/// </summary>
		public bool Changed
		{
			get
			{
				return m_bChanged;
			}
			set
			{
				m_bChanged = value;
			}
		}

	    /// <summary>
	    /// Gets key/values collection of RSS channels
	    /// </summary>
	    public KeyValuesChannels Channels
	    {
	        get
	        {
	            return m_oChannels;
	        }
	    }

        /// <summary>
        /// Clear file data and path
        /// </summary>
        public void Clear()
        {
            m_sPath = "";
            m_bChanged = false;
            m_oChannels.Clear();
            m_strNamespaces = "";
        }
        
		#endregion

        #region FromXml and ToXml methods

        /// <summary>
        /// Import RSS file data from XML document
        /// </summary>
        /// <param name="oNode">RSS root node (usually rss)</param>
        public bool FromXmlNode(XmlNode oNode)
        {
            try
            {
                // Read channels
                if (!m_oChannels.FromXmlNode(oNode))
                {
                    return false;
                }

                // Success
                return true;
            }
            catch (Exception oEx) { }
            return false;
        }

		/// <summary>
		/// Load RSS file and reads it to memory from XML file.
		/// </summary>
		/// <param name="strFilePath">Path to RSS file</param>
		public bool FromXmlFile(string strFilePath)
		{
			try
			{
                // Open XML file
                XmlDocument oXmlDocument = new XmlDocument();
                oXmlDocument.XmlResolver = null;
                oXmlDocument.Load(strFilePath);
                XmlNode oRootNode = oXmlDocument.SelectSingleNode("rss");
                if (oRootNode == null)
                {
                    return false;
                }

                // Read RSS from node
                if (!this.FromXmlNode(oRootNode))
                {
                    return false;
                }

                // Store path and namespace declarations
                m_sPath = strFilePath;
                m_strNamespaces = "";
                foreach (XmlAttribute oAttribute in oRootNode.Attributes)
                {
                    if (oAttribute.Name.StartsWith("xmlns"))
                    {
                        m_strNamespaces += " " + oAttribute.Name + "=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(oAttribute.Value).Replace("\"", "&quot;") + "\"";
                    }
                }

				// Success
				return true;
			}
			catch (Exception oEx) { }
			
			// Failed
			return false;
		}

		/// <summary>
		/// Convert RSS file data into XML document.
		/// </summary>
        public string ToXmlString()
		{
            // Create document with root
            string strDocument = @"<?xml version=""1.0"" encoding=""utf-8""?>";
            strDocument += @"<rss version=""2.0""" + m_strNamespaces + ">";

            // Add RSS
            strDocument += m_oChannels.ToXmlString();

            // End document
            strDocument += "</rss>";

            // Set formatting
            return MELSALIO.RSS.Classes.Xml.Common.IndentXml(strDocument);
		}

		/// <summary>
		/// Save RSS file and writes it to XML file.
		/// </summary>
		/// <param name="strFilePath">Path to RSS file</param>
		public bool ToXmlFile(string strFilePath)
		{
			try
			{
				// Save XML file
				StreamWriter oFile = new StreamWriter(strFilePath, false, Encoding.UTF8);
                oFile.Write(this.ToXmlString());
				oFile.Close();

				// Success
				return true;
			}
			catch (Exception oEx) { }

			// File write failed
			return false;
		}

		#endregion
	}
}
