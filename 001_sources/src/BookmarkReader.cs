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

            XmlNode it1 = xmlDocument.SelectSingleNode(StringDecoder.DecodeString(-1458501191));
            if (null == it1)
            {
                return false;
            }

            XmlNode it2 = it1.SelectSingleNode(StringDecoder.DecodeString(-1458501204));
            if (null == it2)
            {
                return false;
            }

            if (null == it2.ChildNodes || it2.ChildNodes.Count < 1)
            {
                return false;
            }


            bool bChanged = false;
            for (int i = 0; i < it2.ChildNodes.Count; i++)
            {
                bChanged |= ReadFolder(it2.ChildNodes[i], subscriber);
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
    public bool LoadFromString(string xmlText, Bookmark subscriber)
    {
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xmlText);

            XmlNode it1 = xmlDocument.SelectSingleNode(StringDecoder.DecodeString(-1458501191));
            if (null == it1)
            {
                return false;
            }

            XmlNode it2 = it1.SelectSingleNode(StringDecoder.DecodeString(-1458501204));
            if (null == it2)
            {
                return false;
            }

            if (null == it2.ChildNodes || it2.ChildNodes.Count < 1)
            {
                return false;
            }


            bool bChanged = false;
            for (int i = 0; i < it2.ChildNodes.Count; i++)
            {
                bChanged |= ReadFolder(it2.ChildNodes[i], subscriber);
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


        string name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458499809), string.Empty);
        if (string.IsNullOrEmpty(name))
        {
            name = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501198), string.Empty);
        }
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }


        Bookmark updater = new Bookmark();
        updater.SetLabel(name);

        for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
        {
            ReadFolder(xmlNode.ChildNodes[i], updater);
        }

        return subscriber.GetSubgroups().hx(updater);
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
        string enabled = XmlHelper.gc(xmlNode, StringDecoder.DecodeString(-1458501458), StringDecoder.DecodeString(-1458500779));

        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(link) || enabled.ToLower() != StringDecoder.DecodeString(-1458500779))
        {
            return false;
        }


        CachePaths it = new CachePaths();
        it.hm(name);

        it.hn(link);
        it.hm(CachePaths.DownloadPriority.RSS);
        it.hm(-1);

        it.ace().SetStatus(DownloadState.ItemStatus.Never);
        return subscriber.GetItems().hu(it);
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
