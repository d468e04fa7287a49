/*
 * Stores settings as an XML tree behind a key/value interface: each Options instance pairs an
 * XmlDocument with one node whose child elements or attributes hold the values. Reads look up a
 * case-insensitive key among child elements first and then among attributes, falling back to a
 * caller default. Writes update the first match or append a new element. GetOptions hands out a
 * second Options that points into the same document, so nested sections edit the parent tree
 * directly. The typed properties at the end store booleans as "1"/"0" and integers as
 * invariant-culture text under fixed "Global-..." keys.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Text;

namespace MELSALIO.RSS.Classes
{
	public class Options
	{
		#region geladene Optionen

		//! Standardoptionen
		[Browsable(false)]
		private static Options m_oGlobalOptions = new Options();

		/// <summary>
		/// geladene Optionen
		/// </summary>
		public static Options Main
		{
			get
			{
				return Options.m_oGlobalOptions;
			}
		}
		#endregion

		#region	Wichtige Member

		// Document : Daten Container
		private XmlDocument	m_oDocument = null;

		// Node	: Daten Node
		private XmlNode		m_oNode = null;

		public bool					IsValid
		{
			// Both the document and the node must be set; most members do nothing or return null
			// or a default while this is false.
			get			{ return m_oDocument != null && m_oNode != null;					}
		}

		public XmlDocument			XmlDocument
		{
			get			{ return m_oDocument;												}
		}

		public XmlNode				XmlNode
		{
			get			{ return m_oNode;													}
		}

		public bool AllowSave
		{
			get			{ return m_bAllowSave;												}
			set			{ m_bAllowSave = value;												}
		}
		/// <summary>
		/// When false, ToXmlFile skips writing but still reports success.
		/// </summary>
		private bool m_bAllowSave = true;
		#endregion



		/// <summary>
		/// Constructor
		/// </summary>
		public Options()
		{
			// Neue Daten erzeugen
			CreateNew();
		}

		public bool FromXmlFile(string strFilePath)
		{
			try
			{
				// Dokument und Datei angeben
				m_oDocument = new XmlDocument();
				// With no resolver, loading does not fetch external DTDs or entities.
				m_oDocument.XmlResolver = null;
				m_oDocument.Load(strFilePath);
				
				// Optionen-Node holen
				XmlNode oNode = m_oDocument.FirstChild;
				// The document's first child becomes the options node; FromXmlNode succeeds
				// whenever that child is not null.
				if (FromXmlNode(m_oDocument, oNode)) return true;
			}
			catch
			{
			}

			// Reached after a load exception or an invalid result: the instance is reset to an
			// empty <Options> container, so it stays usable even though false is returned.
			CreateNew();
			return false;
		}

		public bool FromXmlNode(XmlDocument oDocument, XmlNode oNode)
		{
			m_oDocument = oDocument;
			m_oNode = oNode;
			return IsValid;
		}

		public bool	ToXmlFile(string strFilePath)
		{
			// Wenn nix vorhanden : sofort abbrechen.
			if (!IsValid) return false;

			// Dürfen wir speichern?
			if (!AllowSave) return true;

			// Only m_oNode and its subtree are written, not the surrounding document; exceptions
			// are swallowed and reported as false.
			try
			{
				// Stream erstellen
				XmlTextWriter oStream = new XmlTextWriter(strFilePath, System.Text.Encoding.UTF8);
				oStream.Formatting = System.Xml.Formatting.Indented;

				// Dokument schreiben
				m_oNode.WriteTo(oStream);

				// Stream zumachen
				oStream.Close();

				// Erfolgreich gespeichert
				return true;
			}
			catch
			{
			}

			return false;
		}

		#region Functions

		public void RemoveValue(int nIndex)
		{
			if (!IsValid) return;
			// An out-of-range index is ignored rather than thrown.
			if (nIndex < 0 || nIndex >= m_oNode.ChildNodes.Count) return;

			// Knoten holen
			XmlNode oIter = m_oNode.ChildNodes[nIndex];
			
			// Knoten entfernen
			m_oNode.RemoveChild(oIter);
		}

		public void RemoveValue(string strKey)
		{
			if (!IsValid) return;
			string strLower = strKey.ToLower();

			// As Element
			for (int i = 0; i < m_oNode.ChildNodes.Count; i++)
			{
				// Keys match case-insensitively through ToLower; only the first matching element
				// is removed, and attributes are searched only when no element matches.
				if (m_oNode.ChildNodes[i].Name.ToLower() == strLower)
				{
					XmlNode oElementNode = m_oNode.ChildNodes[i];
					
					// Knoten löschen
					m_oNode.RemoveChild(oElementNode);
					return;
				}
			}

			// As Attribute
			for (int i = 0; i < m_oNode.Attributes.Count; i++)
			{
				if (m_oNode.Attributes[i].Name.ToLower() == strLower)
				{
					// Attribut löschen
					m_oNode.Attributes.RemoveAt(i);
					return;
				}
			}
		}

		public void RemoveAllValues()
		{
			if (!IsValid) return;
			// XmlNode.RemoveAll clears both child nodes and attributes.
			m_oNode.RemoveAll();
		}

		public string GetValue(string strKey, string strDefaultValue)
		{
			// As Element
			XmlNode oElementNode  = GetNode(strKey);
			// An element wins over an attribute with the same name; its InnerXml is returned, so
			// markup inside it comes back as text. With no match, or while invalid,
			// strDefaultValue is returned.
			if (oElementNode != null) return oElementNode.InnerXml;

			// As Attribute
			XmlAttribute oAttribute = GetAttribute(strKey);
			if (oAttribute != null) return oAttribute.Value;

			return strDefaultValue;
		}

		public void SetValue(string strKey, string strValue)
		{
			if (!IsValid) return;

			// As Element
			XmlNode oElementNode = GetNode(strKey);
			// The update order mirrors GetValue: first a matching element, then a matching
			// attribute, and only if neither exists a new element.
			if (oElementNode != null)
			{
				oElementNode.InnerXml = strValue;
				return;
			}

			// As Attribute
			XmlAttribute oAttribute = GetAttribute(strKey);
			if (oAttribute != null)
			{
				oAttribute.Value = strValue;
				return;
			}

			// Neuer Knoten erstellen
			XmlNode oNode = m_oDocument.CreateElement(strKey);
			if (oNode == null) return;
			oNode.InnerText = strValue;
			m_oNode.AppendChild(oNode);
		}

		/// <summary>
		/// Appends unconditionally, so a repeated key yields duplicate elements; GetNode and
		/// GetValue then see only the first.
		/// </summary>
		public void AddValue(string strKey, string strValue)
		{
			if (!IsValid) return;

			// Neuer Knoten erstellen
			XmlNode oNode = m_oDocument.CreateElement(strKey);
			if (oNode == null) return;
			oNode.InnerText = strValue;
			m_oNode.AppendChild(oNode);
		}

		public void SetValues(Options oOptions)
		{
			// Replaces the section named like oOptions' node: the first child or attribute with
			// that name is removed, then the node itself is appended.
			if (!IsValid || !oOptions.IsValid) return;

			// Erst loeschen
			RemoveValue(oOptions.m_oNode.Name);

			// Jetzt einfuegen
			m_oNode.AppendChild(oOptions.m_oNode);
		}

		public Options GetOptions(string strKey)
		{
			if (!IsValid) return null;

			// Wenn nicht vorhanden, dann erzeugen
			XmlNode oNode = GetNode(strKey);
			// A missing section is created on demand, so the call adds an empty element to the
			// tree even when the caller only reads.
			if (oNode == null)
			{
				// Container erstellen
				XmlNode oCreateNode = m_oDocument.CreateElement(strKey);
				if (oCreateNode == null) return null;
				m_oNode.AppendChild(oCreateNode);
				oNode = oCreateNode;
			}

			if (oNode == null) return null;
			Options oOptions = new Options();
			if (oOptions == null) return null;

			// Optionen uebernehmen
			oOptions.FromXmlNode(m_oDocument, oNode);
			return oOptions;
		}

		public XmlNode GetNode(string strKey)
		{
			if (!IsValid) return null;
			string strLower = strKey.ToLower();

			// Knoten
			for (int i = 0; i < m_oNode.ChildNodes.Count; i++)
			{
				// First match wins, compared case-insensitively; for example, "global-language"
				// finds an element named "Global-Language".
				if (m_oNode.ChildNodes[i].Name.ToLower() == strLower)
				{
					return m_oNode.ChildNodes[i];
				}
			}

			// Kein Element gefunden
			return null;
		}

		public XmlAttribute GetAttribute(string strKey)
		{
			if (!IsValid) return null;
			string strLower = strKey.ToLower();

			// Attribute
			for (int i = 0; i < m_oNode.Attributes.Count; i++)
			{
				if (m_oNode.Attributes[i].Name.ToLower() == strLower)
				{
					return m_oNode.Attributes[i];
				}
			}

			// Kein Attribut gefunden
			return null;
		}

		#endregion

		private void CreateNew()
		{
			// Any failure is swallowed, which would leave IsValid false.
			try
			{
				// Erstelle neuen Container
				m_oDocument = new XmlDocument();

				// Option Container erstellen
				m_oDocument.LoadXml("<Options></Options>");

				// Options container holen
				m_oNode = m_oDocument.FirstChild;
			}
			catch
			{}
		}

		#region Supports
		public string Language
		{
			// Returns "English" until a value has been stored.
			get		{ return GetValue("Global-Language", "English");					}
			set		{ SetValue("Global-Language", value);								}
		}
		public bool ConfirmChannelDelete
		{
			// Only the exact text "1" reads as true; a missing key uses the default "1", so it
			// reads as true, and any other stored text reads as false.
			get		{ return ("1" == GetValue("Global-ConfirmChannelDelete", "1"));		}
			set		{ SetValue("Global-ConfirmChannelDelete", (value ? "1" : "0"));		}
		}
		public bool ConfirmTopicDelete
		{
			get		{ return ("1" == GetValue("Global-ConfirmTopicDelete", "1"));		}
			set		{ SetValue("Global-ConfirmTopicDelete", (value ? "1" : "0"));		}
		}
		public string LastPath
		{
			get		{ return GetValue("Global-LastPath", "");							}
			set		{ SetValue("Global-LastPath", value);								}
		}
		public bool AutoSave
		{
			get		{ return ("1" == GetValue("Global-AutoSave", "1"));					}
			set		{ SetValue("Global-AutoSave", (value ? "1" : "0"));					}
		}
		public bool AutoLoad
		{
			get		{ return ("1" == GetValue("Global-AutoLoad", "1"));					}
			set		{ SetValue("Global-AutoLoad", (value ? "1" : "0"));					}
		}
		public bool AutoUpdateFeeds
		{
			get		{ return ("1" == GetValue("Global-AutoUpdateFeeds", "0"));			}
			set		{ SetValue("Global-AutoUpdateFeeds", (value ? "1" : "0"));			}
		}
		public int AutoUpdateConnections
		{
			// Parsed with the invariant culture; stored text that is not an integer makes
			// int.Parse throw instead of falling back to the default.
			get		{ return int.Parse(GetValue("Global-AutoUpdateConnections", "4"), System.Globalization.NumberFormatInfo.InvariantInfo);}
			set		{ SetValue("Global-AutoUpdateConnections", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));		}
		}
		public int DefaultUpdateTime
		{
			// The defaults here are negative; the setter writes whatever integer it gets.
			get		{ return int.Parse(GetValue("Global-Defaults-UpdateMinutes", "-20"), System.Globalization.NumberFormatInfo.InvariantInfo);			}
			set		{ SetValue("Global-Defaults-UpdateMinutes", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));			}
		}
		public int DefaultMessageHistory
		{
			get		{ return int.Parse(GetValue("Global-Defaults-MessageHistory", "-2"), System.Globalization.NumberFormatInfo.InvariantInfo);			}
			set		{ SetValue("Global-Defaults-MessageHistory", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));			}
		}
		public int WindowSplitterVertical
		{
			// The key spelling "Slitter" is what is stored on disk, so renaming it would stop
			// older files from being read.
			get		{ return int.Parse(GetValue("Global-Window-SlitterVertical", "300"), System.Globalization.NumberFormatInfo.InvariantInfo);		}
			set		{ SetValue("Global-Window-SlitterVertical", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));		}
		}
		public bool WindowSplitterVerticalCollapsed
		{
			get		{ return ("1" == GetValue("Global-Window-SlitterVerticalCollapsed", "0"));					}
			set		{ SetValue("Global-Window-SlitterVerticalCollapsed", (value ? "1" : "0"));					}
		}
		public int WindowSplitterHorizontal
		{
			get		{ return int.Parse(GetValue("Global-Window-SlitterHorizontal", "250"), System.Globalization.NumberFormatInfo.InvariantInfo);	}
			set		{ SetValue("Global-Window-SlitterHorizontal", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));	}
		}
		public int WindowPositionX
		{
			// The position and size getters all default to -10000 when their key is absent.
			get		{ return int.Parse(GetValue("Global-Window-PositionX", "-10000"), System.Globalization.NumberFormatInfo.InvariantInfo);	}
			set		{ SetValue("Global-Window-PositionX", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));		}
		}
		public int WindowPositionY
		{
			get		{ return int.Parse(GetValue("Global-Window-PositionY", "-10000"), System.Globalization.NumberFormatInfo.InvariantInfo);	}
			set		{ SetValue("Global-Window-PositionY", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));		}
		}
		public int WindowSizeX
		{
			get		{ return int.Parse(GetValue("Global-Window-SizeX", "-10000"), System.Globalization.NumberFormatInfo.InvariantInfo);		}
			set		{ SetValue("Global-Window-SizeX", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));			}
		}
		public int WindowSizeY
		{
			get		{ return int.Parse(GetValue("Global-Window-SizeY", "-10000"), System.Globalization.NumberFormatInfo.InvariantInfo);		}
			set		{ SetValue("Global-Window-SizeY", value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));			}
		}
		public bool WindowMaximized
		{
			get		{ return ("1" == GetValue("Global-Window-Maximized", "1"));							}
			set		{ SetValue("Global-Window-Maximized", (value ? "1" : "0"));							}
		}
		#endregion
	}
}
