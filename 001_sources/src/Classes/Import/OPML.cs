/*
 * Reads OPML outline documents in two ways: the nested OpmlFolder and OpmlItem classes parse and
 * rebuild a standalone tree of outlines, while ImportFile and ImportXml copy outlines straight
 * into a Reader.Folder tree. Both paths decide between feed and folder by whether an outline node
 * has child nodes, and both drop outlines with an empty title. Import also requires an xmlUrl and
 * a type of rss, while OpmlItem accepts an empty URL and ignores the type. Serialization writes
 * subfolders before items and marks every feed as rss.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Classes.Xml;

namespace MELSALIO.RSS.Classes.Import
{
    public class OPML
    {
        /// <summary>
        /// One feed outline, holding the title and feed URL read from an outline node's attributes.
        /// </summary>
        public class OpmlItem
        {
            public string Title = "";
            public string Url = "";

            /// <summary>
            /// Returns false when the title comes back empty or reading throws, so callers can drop
            /// the node; an empty URL still counts as success.
            /// </summary>
            public bool FromOpmlNode(XmlNode oNode)
            {
                try
                {
                    this.Title = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "title", "");
                    this.Url = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "xmlurl", "");
                    if (this.Title.Length < 1)
                    {
                        return false;
                    }
                    return true;
                }
                catch
                {
                }
                return false;
            }

            public string ToXmlString()
            {
                // Each value goes through NormalStringToXmlString and then has double quotes
                // replaced with &quot;, so a quote inside a title cannot close the attribute
                // early; the type is written as rss whatever the source said.
                return "<outline title=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(this.Title).Replace("\"", "&quot;") +
                    "\" xmlUrl=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(this.Url).Replace("\"", "&quot;") + "\" type=\"rss\" />";
            }

            public string ToOpmlString()
            {
                // Wraps this single outline in a minimal opml/body document, with no head element
                // and no XML declaration.
                return "<opml><body>" + ToXmlString() + "</body></opml>";
            }
        }

        // Title is empty if simple collection of outlines
        public class OpmlFolder
        {
            public string Title = "";

            /// <summary>
            /// Feeds and subfolders are kept in separate lists, so their interleaved order from the
            /// source document is lost when written back out.
            /// </summary>
            public List<OpmlItem> Items = new List<OpmlItem>();
            public List<OpmlFolder> Folders = new List<OpmlFolder>();

            /// <summary>
            /// Rebuilds both lists from scratch. A node with no children becomes an item and a node
            /// with children becomes a subfolder parsed recursively. Returns true when at least one
            /// item or subfolder survived.
            /// </summary>
            public bool FromOpmlNodes(XmlNodeList oNodes)
            {
                Items.Clear();
                Folders.Clear();

                for (int i = 0; i < oNodes.Count; i++)
                {
                    XmlNode node = oNodes[i];
                    // Failures are caught per node, so one malformed outline does not stop its
                    // siblings from loading.
                    try
                    {
                        if (node.ChildNodes == null || node.ChildNodes.Count < 1)
                        {
                            OpmlItem item = new OpmlItem();
                            if (item.FromOpmlNode(node))
                            {
                                this.Items.Add(item);
                            }
                            continue;
                        }
                        
                        OpmlFolder folder = new OpmlFolder();
                        folder.Title = MELSALIO.RSS.Classes.Xml.Reader.GetValue(node, "title", "");

                        // An untitled outline that has children is skipped together with
                        // everything under it.
                        if (folder.Title.Length < 1)
                            continue;

                        // Subfolders that end up with no items and no folders are left out.
                        if (folder.FromOpmlNodes(node.ChildNodes))
                        {
                            this.Folders.Add(folder);
                        }
                    }
                    catch
                    {
                    }
                }
                return (this.Items.Count + this.Folders.Count) > 0;
            }

            public bool FromOpmlString(string strOpml)
            {
                try
                {
                    XmlDocument xml = new XmlDocument();
                    // Clearing the resolver stops the parser from fetching external DTDs or
                    // entities referenced by the input.
                    xml.XmlResolver = null;
                    xml.LoadXml(strOpml);

                    // A bare name in SelectSingleNode matches only a document element named
                    // exactly opml; any other root gives false.
                    XmlNode root = xml.SelectSingleNode("opml");

                    if (root == null)
                    {
                        return false;
                    }

                    XmlNode body = root.SelectSingleNode("body");

                    if (body == null)
                    {
                        return false;
                    }

                    // An empty body is reported as failure rather than as an empty folder.
                    if (body.ChildNodes == null || body.ChildNodes.Count < 1)
                    {
                        return false;
                    }

                    return this.FromOpmlNodes(body.ChildNodes);
                }
                catch
                {
                }
                return false;
            }

            public string ToXmlString()
            {
                // An empty folder renders as an empty string, which lets ToOpmlString and parent
                // folders drop it.
                if (this.Folders.Count < 1 && this.Items.Count < 1)
                    return "";

                string str = "";
                // Untitled folders, such as a top-level collection, emit their children without a
                // wrapping outline element.
                if (this.Title.Length > 0)
                    str += "<outline title=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(this.Title).Replace("\"", "&quot;") + "\">";
                
                for (int i = 0; i < this.Folders.Count; i++)
                    str += this.Folders[i].ToXmlString();
                
                for (int i = 0; i < this.Items.Count; i++)
                    str += this.Items[i].ToXmlString();

                if (this.Title.Length > 0)
                    str += "</outline>";

                return str;
            }

            public string ToOpmlString()
            {
                string str = this.ToXmlString();
                // Returns an empty string rather than an empty opml document when there is nothing
                // to write.
                if (str.Length < 1)
                    return "";
                return "<opml><body>" + str + "</body></opml>";
            }
        }
        
        /// <summary>
        /// Loads an OPML file from disk and adds its outlines under oRoot, returning true when
        /// anything was added. Any exception, such as a missing file or malformed XML, yields
        /// false.
        /// </summary>
        public bool ImportFile(string strFilePath, MELSALIO.RSS.Classes.Reader.Folder oRoot)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;

                xml.Load(strFilePath);

                XmlNode root = xml.SelectSingleNode("opml");

                if (root == null)
                {
                    return false;
                }

                XmlNode body = root.SelectSingleNode("body");

                if (body == null)
                {
                    return false;
                }

                if (body.ChildNodes == null || body.ChildNodes.Count < 1)
                {
                    return false;
                }

                bool bChanged = false;
                for (int i = 0; i < body.ChildNodes.Count; i++)
                {
                    // The result is OR-ed, so every top-level outline is processed even after one
                    // succeeds; the flag only decides whether sorting is needed.
                    bChanged |= this.ImportOutline(body.ChildNodes[i], oRoot);
                }

                // Sorting happens once, after all outlines are added, and only when something
                // changed.
                if (bChanged)
                    oRoot.SortByTitle();

                return bChanged;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Same steps as ImportFile, but parses the OPML from a string instead of a file path.
        /// </summary>
        public bool ImportXml(string strXml, MELSALIO.RSS.Classes.Reader.Folder oRoot)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;

                xml.LoadXml(strXml);

                XmlNode root = xml.SelectSingleNode("opml");

                if (root == null)
                {
                    return false;
                }

                XmlNode body = root.SelectSingleNode("body");

                if (body == null)
                {
                    return false;
                }

                if (body.ChildNodes == null || body.ChildNodes.Count < 1)
                {
                    return false;
                }

                bool bChanged = false;
                for (int i = 0; i < body.ChildNodes.Count; i++)
                {
                    bChanged |= this.ImportOutline(body.ChildNodes[i], oRoot);
                }

                if (bChanged)
                    oRoot.SortByTitle();

                return bChanged;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Recursively turns one outline node into a feed or folder under oRoot. Example: an
        /// outline titled News with two rss children yields a folder News holding both feeds, which
        /// is then added to oRoot.
        /// </summary>
        private bool ImportOutline(XmlNode oNode, MELSALIO.RSS.Classes.Reader.Folder oRoot)
        {
            if (oNode == null)
            {
                return false;
            }

            if (oNode.ChildNodes == null || oNode.ChildNodes.Count < 1)
            {
                // Feed
                return this.ImportOutlineFeed(oNode, oRoot);
            }

            // Folder
            string strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "title", "");

            if (strTitle.Length < 1)
            {
                return false;
            }

            MELSALIO.RSS.Classes.Reader.Folder oFolder = new MELSALIO.RSS.Classes.Reader.Folder();
            oFolder.Title = strTitle;
            for (int i = 0; i < oNode.ChildNodes.Count; i++)
            {
                // Results of the children are ignored, so the folder is offered to oRoot even if
                // none of its children qualified.
                ImportOutline(oNode.ChildNodes[i], oFolder);
            }
            // The return value is whatever UniqAdd reports for this folder, not whether any of its
            // children were imported.
            return oRoot.Folders.UniqAdd(oFolder);
        }

        private bool ImportOutlineFeed(XmlNode oNode, MELSALIO.RSS.Classes.Reader.Folder oRoot)
        {
            if (oNode == null)
            {
                return false;
            }

            string strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "title", "");
            string strUrl = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "xmlurl", "");
            string strType = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "type", "");

            // All three checks must pass; the type is lowercased first, so RSS and Rss are
            // accepted, while a missing or different type drops the outline.
            if (strTitle.Length < 1 || strUrl.Length < 1 || strType.ToLower() != "rss")
            {
                return false;
            }

            MELSALIO.RSS.Classes.Reader.Feed oFeed = new MELSALIO.RSS.Classes.Reader.Feed();
            oFeed.Title = strTitle;
            oFeed.Url = strUrl;
            oFeed.Type = MELSALIO.RSS.Classes.Reader.Feed.Types.Rss;
            // History and update interval are not read from the outline; imported feeds start with
            // the default settings.
            oFeed.KeepMessages = MELSALIO.RSS.Classes.Reader.Feed.c_nKeepDefault;
            oFeed.Update.Type = UpdateInfo.Types.Default;

            return oRoot.Feeds.UniqAdd(oFeed);
        }
    }
}
