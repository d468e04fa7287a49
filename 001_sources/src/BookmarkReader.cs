/*
 * Imports bookmarks from an XML document, read from a file or from a string, into a Bookmark tree.
 * Both loaders select a root node, then a container node under it, and pass each child of the
 * container to ReadFolder. A node without children goes to ReadLink, which turns it into a
 * CachePaths entry added to the parent's items. Any other node becomes a new Bookmark, filled by
 * recursing over its children and then added to the parent's subgroups. The parent's Refresh runs
 * once at the end when at least one top-level child was added, and the nested Folder and Link
 * classes only hold data and format it in ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

public sealed class BookmarkReader
{
    public BookmarkReader()
    {
    }

    public bool LoadFromFile(string filePath, Bookmark subscriber)
    {
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(filePath);

            // Root and container are looked up by decoded paths; a missing root, a missing
            // container or an empty container all return false without touching the subscriber.
            XmlNode rootNode = xmlDocument.SelectSingleNode(StringDecoder.DecodeString(-1458501191));
            if (null == rootNode)
            {
                return false;
            }

            XmlNode containerNode = rootNode.SelectSingleNode(StringDecoder.DecodeString(-1458501204));
            if (null == containerNode)
            {
                return false;
            }

            if (null == containerNode.ChildNodes || containerNode.ChildNodes.Count < 1)
            {
                return false;
            }


            bool bChanged = false;
            for (int i = 0; i < containerNode.ChildNodes.Count; i++)
            {
                // The compound OR keeps the loop going over every child after the first success,
                // and the result is true when any top-level child was added.
                bChanged |= ReadFolder(containerNode.ChildNodes[i], subscriber);
            }
            if (bChanged)
            {
                subscriber.Refresh();
            }

            return bChanged;
        }
        catch
        {
        }
        return false;
    }
    /// <summary>
    /// Same steps as LoadFromFile, except that the document is parsed from text with LoadXml.
    /// </summary>
    public bool LoadFromString(string xmlText, Bookmark subscriber)
    {
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xmlText);

            XmlNode rootNode = xmlDocument.SelectSingleNode(StringDecoder.DecodeString(-1458501191));
            if (null == rootNode)
            {
                return false;
            }

            XmlNode containerNode = rootNode.SelectSingleNode(StringDecoder.DecodeString(-1458501204));
            if (null == containerNode)
            {
                return false;
            }

            if (null == containerNode.ChildNodes || containerNode.ChildNodes.Count < 1)
            {
                return false;
            }


            bool bChanged = false;
            for (int i = 0; i < containerNode.ChildNodes.Count; i++)
            {
                bChanged |= ReadFolder(containerNode.ChildNodes[i], subscriber);
            }
            if (bChanged)
            {
                subscriber.Refresh();
            }

            return bChanged;
        }
        catch
        {
        }
        return false;
    }

    public bool WriteTextFile(string filePath, string xmlText)
    {
        try
        {
            System.IO.File.WriteAllText(filePath, xmlText, System.Text.Encoding.UTF8);
            // Success is judged by whether the file exists afterwards; WriteAllText replaces any
            // earlier content.
            return System.IO.File.Exists(filePath);
        }
        catch
        {
        }
        return false;
    }

    private bool ReadFolder(XmlNode xmlNode, Bookmark subscriber)
    {
        if (null == xmlNode)
        {
            return false;
        }


        if (null == xmlNode.ChildNodes || xmlNode.ChildNodes.Count < 1)
        {
            return ReadLink(xmlNode, subscriber);
        }


        // The name comes from one attribute, with a second attribute as the fallback when the
        // first is missing or empty; with neither, false is returned and the node's whole subtree
        // is skipped.
        string name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458499809), string.Empty);
        if (string.IsNullOrEmpty(name))
        {
            name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501198), string.Empty);
        }
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }


        Bookmark folder = new Bookmark();
        folder.SetLabel(name);

        for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
        {
            // Child results are ignored, so a named folder is added to the parent even when none
            // of its children could be read.
            ReadFolder(xmlNode.ChildNodes[i], folder);
        }

        return subscriber.GetSubgroups().hx(folder);
    }
    private bool ReadLink(XmlNode xmlNode, Bookmark subscriber)
    {
        if (null == xmlNode)
        {
            return false;
        }


        string name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458499809), string.Empty);
        if (string.IsNullOrEmpty(name))
        {
            name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501198), string.Empty);
        }

        string link = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501395), string.Empty);
        // The flag's fallback equals the value it is compared with, so a node without that
        // attribute is accepted; a present one must match after lowercasing. Entries lacking a
        // name or a link are rejected as well.
        string enabled = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501458), StringDecoder.DecodeString(-1458500779));

        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(link) || enabled.ToLower() != StringDecoder.DecodeString(-1458500779))
        {
            return false;
        }


        CachePaths feed = new CachePaths();
        feed.hm(name);

        feed.hn(link);
        feed.hm(CachePaths.DownloadPriority.RSS);
        feed.hm(-1);

        // The new entry starts with status Never, and its add result becomes the return value that
        // feeds the caller's change flag.
        feed.ace().SetStatus(DownloadState.ItemStatus.Never);
        return subscriber.GetItems().hu(feed);
    }

    //-------------------

    public sealed class Folder
    {
        public List<Link> Links = new List<Link>();
        public List<Folder> SubFolders = new List<Folder>();
        public string Title = string.Empty;

        //-------------------

        public override string ToString()
        {
            // Produces the title followed by the subfolder count and the link count, joined by
            // decoded separator texts.
            string key = Title;
            key += StringDecoder.DecodeString(-1458501549);
            key += SubFolders.Count.ToString();
            key += StringDecoder.DecodeString(-1458501567);
            key += Links.Count.ToString();
            key += StringDecoder.DecodeString(-1458501519);
            return key;
        }
    }

    public sealed class Link
    {
        public string Title = string.Empty;
        public string Url = string.Empty;

        //-------------------

        public override string ToString()
        {
            return Title + StringDecoder.DecodeString(-1458501474) + Url + StringDecoder.DecodeString(-1458501519);
        }
    }
}
