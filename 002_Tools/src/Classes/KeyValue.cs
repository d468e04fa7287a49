namespace MELSALIO.RSS.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Key and values, that can contain child key/value collections
	/// </summary>
	public class KeyValue
	{
		/// <summary>
		/// Key/value element name
		/// </summary>
		private string m_strName = "";

		/// <summary>
		/// Key/value element value
		/// </summary>
		private string m_strValue = "";

		/// <summary>
		/// Key/value element attributes, as written in XML
		/// </summary>
		private string m_strAttributes = "";

		/// <summary>
		/// Child key/values collection
		/// </summary>
		private KeyValues m_oValues = new KeyValues();

        /// <summary>
        /// Key/value element updated event.
        /// </summary>
        public event EventHandler Updated;

		/// <summary>
		/// Gets or sets key/value name
		/// </summary>
		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		/// <summary>
		/// Gets or sets key/value element value
		/// </summary>
		public string Value
		{
			get
			{
				return m_strValue;
			}
			set
			{
				m_strValue = value;
			}
		}

		/// <summary>
		/// Gets child key/values collection
		/// </summary>
		public KeyValues Values
		{
			get
			{
				return m_oValues;
			}
		}

        /// <summary>
        /// Set key/value with given name
        /// </summary>
        /// <remarks>May overwrite existing value</remarks>
        /// <param name="strName">Name of key/value</param>
        /// <param name="strValue">Value of key/value</param>
        public void Set(string strName, string strValue)
        {
            // Set key/value
            this.Values.Set(strName, strValue);

            // Fire updated event
            if (this.Updated != null)
            {
                this.Updated(this, null);
            }
        }

		/// <summary>
		/// Import key/values from XML node
		/// </summary>
		/// <param name="oNode">XML node</param>
		/// <returns>True, if import is success and False, if failed</returns>
		public bool FromXmlNode(XmlNode oNode)
		{
			try
			{
				// Reset object
				m_oValues.Clear();

				// Store node name, attributes and inner text
				m_strName = oNode.Name;
				m_strAttributes = "";
				foreach (XmlAttribute oAttribute in oNode.Attributes)
				{
					m_strAttributes += " " + oAttribute.Name + "=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(oAttribute.Value).Replace("\"", "&quot;") + "\"";
				}
				m_strValue = oNode.InnerText;
				if (m_strValue == null)
				{
					m_strValue = "";
				}

				// Check if current node contains CDATA section
                XmlNode oNodeTextData = oNode.FirstChild;
                if (oNodeTextData != null && oNodeTextData.NodeType == XmlNodeType.CDATA)
				{
					// Read CDATA section and prevent from child data
					m_strValue = (oNodeTextData.InnerText);
				}
				else
				{
					// No CDATA section
                    if (oNode.HasChildNodes && oNode.InnerXml != MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(oNode.InnerText))
					{
						m_strValue = "";

                        // This node contains child nodes, read sub node data.
                        if (!m_oValues.FromXmlNode(oNode))
                        {
                            // If failed -> clear data, but continue execution
                            m_oValues.Clear();
                        }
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
		/// Convert key/value to XML string
		/// </summary>
		/// <returns>Returns key/values as XML formatted unicode string</returns>
		public virtual string ToXmlString()
		{
			// Check if name is empty
			if (m_strName == null || m_strName.Length < 1)
			{
				return "";
			}

			// Create XML string
			string strXml = "";
			strXml += ("<" + m_strName + m_strAttributes + ">");

			// Add value?
			if (m_strValue != null && m_strValue.Length > 0)
			{
                strXml = strXml + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strValue);
			}

			// Add sub key/values?
			if (m_oValues != null && m_oValues.Count > 0)
			{
				strXml = strXml + m_oValues.ToXmlString();
			}

			// Add closing tag
			strXml += ("</" + m_strName + ">");

			return strXml;
		}
	}

    /// <summary>
    /// Collection of KeyValue elements. This collection may have duplicate keys.
    /// </summary>
    public class KeyValues : List<KeyValue>
    {
        /// <summary>
        /// Get key/value with given name. If element is not found, default value is returned.
        /// </summary>
        /// <param name="strName">Name of key/value</param>
        /// <param name="strDefault">Default value</param>
        /// <returns>Value for the key/value. If element is not found, default value is returned.</returns>
        public string Get(string strName, string strDefault)
        {
            // Find key/value
            int nIndex = this.Find(strName);
            if (nIndex < 0)
            {
                return strDefault;
            }
            if (this[nIndex].Value == null || this[nIndex].Value.Length < 1)
            {
                return strDefault;
            }
            return this[nIndex].Value;
        }

        /// <summary>
        /// Set key/value with given name
        /// </summary>
        /// <remarks>May overwrite existing value</remarks>
        /// <param name="strName">Name of key/value</param>
        /// <param name="strValue">Value of key/value</param>
        public void Set(string strName, string strValue)
        {
            // Check if element exists
            int nIndex = this.Find(strName);
            if (nIndex < 0)
            {
                // Create new, add to collection
                KeyValue oKV = new KeyValue();
                oKV.Name = strName;
                oKV.Value = strValue;
                this.Add(oKV);
            }
            else
            {
                // Overwrite existing value
                this[nIndex].Value = strValue;
                this[nIndex].Values.Clear();
            }
        }

        /// <summary>
        /// Find element with given name.
        /// </summary>
        /// <param name="strName">Name of key/value</param>
        /// <returns>Index of element is returned. If element is not found -1 is returned.</returns>
        public int Find(string strName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (string.Compare(this[i].Name, strName, true) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

		/// <summary>
		/// Read key/values from XML node
		/// </summary>
		/// <param name="oNode">Node from XML document</param>
		/// <returns>Returns TRUE if ok, and FALSE if fails</returns>
		public bool FromXmlNode(XmlNode oNode)
		{
			try
			{
				// Clear collection
				this.Clear();

				// No parent element -> no sub elements
				if(oNode==null)
				{
					return true;
				}

				for (int i = 0; i < oNode.ChildNodes.Count; i++)
				{
                    // Only elements are key/values
                    if (oNode.ChildNodes[i].NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    // Create new element and try to read it from XML
                    KeyValue oKV = new KeyValue();
                    if (string.Compare(oNode.ChildNodes[i].Name, "item", true) == 0)
                    {
                        oKV = new KeyValuesItem();
                    }
                    if (oKV.FromXmlNode(oNode.ChildNodes[i]))
                    {
                        // Add to collection
                        this.Add(oKV);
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
		/// Convert key/values collection to XML string
		/// </summary>
		/// <returns>Returns key/values as XML formatted unicode string</returns>
		public virtual string ToXmlString()
		{
			string strXml = "";

			for (int i = 0; i < this.Count; i++)
			{
				strXml += this[i].ToXmlString();
			}

			return strXml;
		}
	}

	/// <summary>
	/// RSS channel with optional sub elements such as title, link and other tags.
	/// </summary>
	public class KeyValuesChannel : KeyValue
	{
		public KeyValuesChannel()
		{
			this.Name = "channel";
		}
	}

    /// <summary>
    /// RSS item with optional sub elements such as title, link and other tags.
    /// </summary>
    public class KeyValuesItem : KeyValue
    {
        public KeyValuesItem()
        {
            this.Name = "item";
        }
    }

	/// <summary>
	/// Collection of channel elements.
	/// </summary>
	public class KeyValuesChannels : List<KeyValuesChannel>
	{
        /// <summary>
        /// Import channels from XML node
        /// </summary>
        /// <param name="oNode">XMLdocument node to read data from</param>
        /// <returns>Returns TRUE if ok, and FALSE if fails</returns>
		public bool FromXmlNode(XmlNode oNode)
		{
			try
			{
				// Clear collection
				this.Clear();

				// No parent element -> no sub elements
				if (oNode == null)
				{
					return true;
				}
                
                // Read channels
                for (int i = 0; i < oNode.ChildNodes.Count; i++)
                {
                    if (String.Compare(oNode.ChildNodes[i].Name, "channel", true)!=0)
                    {
                        continue;
                    }

                    // Create new element and try to read it from XML
                    KeyValuesChannel oKV = new KeyValuesChannel();
                    if (oKV.FromXmlNode(oNode.ChildNodes[i]))
                    {
                        // Add to collection
                        this.Add(oKV);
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
		/// Convert key/values collection to XML string
		/// </summary>
		/// <returns>Returns key/values as XML formatted unicode string</returns>
		public virtual string ToXmlString()
		{
			string strXml = "";

			for (int i = 0; i < this.Count; i++)
			{
				strXml += this[i].ToXmlString();
			}

			return strXml;
		}
	}
}
