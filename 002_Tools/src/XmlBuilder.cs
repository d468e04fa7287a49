/*
 * Builds indented XML without a declaration into an in-memory StringBuilder, through an XmlWriter
 * created in the constructor. Callers write elements and text, then call CloseAndGetXml once to
 * flush the writer and read the result.
 */
using System.Text;
using System.Xml;

public sealed class XmlBuilder
{
	private XmlWriter writer;
	private bool includeEmptyElements;
	private StringBuilder buffer = new StringBuilder();
	private XmlWriterSettings settings = new XmlWriterSettings();

	public XmlBuilder()
	{
		this.Initialize();
	}

	public bool GetIncludeEmptyElements()
	{
		return this.includeEmptyElements;
	}

	public void SetIncludeEmptyElements(bool include)
	{
		this.includeEmptyElements = include;
	}

	public void Initialize()
	{
		this.settings.Indent = true;
		this.settings.Encoding = Encoding.UTF8;
		this.settings.OmitXmlDeclaration = true;
		this.writer = XmlWriter.Create(this.buffer, this.settings);
	}

	/// <summary>
	/// Closing flushes pending output into the buffer, so the text is complete only after this
	/// call. The writer is not recreated, so this should be the last call.
	/// </summary>
	public string CloseAndGetXml()
	{
		if (this.writer != null)
		{
			this.writer.Close();
		}
		return this.buffer.ToString();
	}

	/// <summary>
	/// Unlike WriteText, the string goes out unescaped, so it must already be well-formed markup.
	/// </summary>
	public void WriteRaw(string strXml)
	{
		if (this.writer == null)
		{
			return;
		}
		this.writer.WriteRaw(strXml);
	}

	public void WriteText(string strText)
	{
		if (this.writer == null)
		{
			return;
		}
		this.writer.WriteString(strText);
	}

	public void WriteStartElement(string strElementName)
	{
		if (this.writer == null)
		{
			return;
		}
		this.writer.WriteStartElement(strElementName);
	}

	public void WriteEndElement()
	{
		if (this.writer == null)
		{
			return;
		}
		this.writer.WriteEndElement();
	}

	/// <summary>
	/// Writes name, escaped text and end tag as one element. A null or empty name writes nothing,
	/// null text counts as empty, and empty elements are written only when includeEmptyElements is
	/// set.
	/// </summary>
	public void WriteElement(string strElementName, string strText)
	{
		if (this.writer == null || strElementName == null || strElementName.Length < 1)
		{
			return;
		}
		if (strText == null)
		{
			strText = string.Empty;
		}
		if (!this.includeEmptyElements && strText.Length < 1)
		{
			return;
		}
		this.writer.WriteStartElement(strElementName);
		this.writer.WriteString(strText);
		this.writer.WriteEndElement();
	}
}
