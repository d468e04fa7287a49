/*
 * Loads translation files into flat key/value tables and edits them as a shared tree, for two
 * uses. Language reads one XML file into a Hashtable. Nested element names become dash-joined keys
 * such as "Forms-About-Title". Localization is the editor model: it loads several Language
 * objects, merges their keys into a LangNode tree whose Values list holds one string per language
 * in the same order as its language list, and writes each language back out from that tree.
 * Localizer is the runtime singleton: it selects a current Language, answers Get lookups with
 * caller defaults, and tells registered windows to re-translate.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace MELSALIO.RSS.Classes.Localization
{
    #region Translation values

    public class Language : Hashtable
    {
        /// <summary>
        /// Display name, read from the root element's "name" attribute; Localization.ToFiles
        /// refuses to write a language whose name is empty.
        /// </summary>
        public string Name = "";
        /// <summary>
        /// File name only, without folder; callers join it with a folder using a backslash.
        /// </summary>
        public string File = "";

        /////////////////////////////////////////////////////////////////////////////

        public string Get(string sName, string sDefValue)
        {
            // A missing key gives null from the Hashtable indexer, and a non-string value makes
            // the cast throw; both cases fall back to sDefValue.
            try
            {
                object oValue = this[sName];
                if (oValue == null)
                    return sDefValue;
                return (string)oValue;
            }
            catch { }
            return sDefValue;
        }

        /// <summary>
        /// Null values are stored as "" so lookups never hand back null. The value is decoded by
        /// StringFromXml before storing. Because base.Add throws on a duplicate key and the
        /// exception is swallowed, the first value added for a key wins.
        /// </summary>
        public void Add(string sName, string sValue)
        {
            //Check Parameters
            try
            {
                if (sValue == null) sValue = "";
            }
            catch { }

            //Action
            try
            {
                string sResult = MELSALIO.RSS.Classes.Xml.Common.StringFromXml(sValue);
                base.Add(sName, sResult);
            }
            catch { }
        }

        /// <summary>
        /// Recursively flattens one element into keys. A node is a leaf when it has no children or
        /// only a single text child; its InnerText is stored under the accumulated prefix plus its
        /// own name. Example: Forms &gt; About &gt; Title gives the key "Forms-About-Title".
        /// </summary>
        private void AddNode(XmlNode oNode, string sPrefix)
        {
            if (oNode.ChildNodes.Count < 1 || (oNode.ChildNodes.Count == 1 && oNode.ChildNodes[0].NodeType == XmlNodeType.Text))
            {
                Add(sPrefix + oNode.Name, oNode.InnerText);
                return;
            }
            //Loop
            for (int i = 0; i < oNode.ChildNodes.Count; i++)
            {
                AddNode(oNode.ChildNodes[i], sPrefix + oNode.Name + "-");
            }
        }

        /// <summary>
        /// Removes every key that starts with sName, ignoring case, so passing a group name such as
        /// "Forms-About" removes every key below it. Names are copied first so the table is not
        /// modified while its keys are enumerated.
        /// </summary>
        public void RemoveValues(string sName)
        {
            try
            {
                List<string> arNames = GetNames();
                for (int i = 0; i < arNames.Count; i++)
                {
                    if (arNames[i].StartsWith(sName, StringComparison.InvariantCultureIgnoreCase))
                        this.Remove(arNames[i]);
                }
            }
            catch { }
        }

        /////////////////////////////////////////////////////////////////////////////

        public bool FromXmlNode(XmlNode oNode)
        {
            //Check parameters

            //Action
            try
            {
                //Loop
                for (int i = 0; i < oNode.ChildNodes.Count; i++)
                {
                    //Read a node
                    AddNode(oNode.ChildNodes[i], "");
                }
                // Children of the given node are added with an empty prefix, so the root element's
                // own name never appears in the keys.
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Loads the file and takes its first child as the root, so the root must carry a non-empty
        /// "name" attribute or the load fails with false. Any parse or I/O error also returns
        /// false.
        /// </summary>
        public bool FromXmlFile(string sPath)
        {
            try
            {
                XmlDocument oDoc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // loading.
                oDoc.XmlResolver = null;
                oDoc.Load(sPath);

                //Root node
                XmlNode oRoot = oDoc.FirstChild;

                //Language name
                XmlAttribute oName = oRoot.Attributes["name"];
                if (oName == null || oName.Value == null || oName.Value.Length < 1) return false;
                this.Name = oName.Value;

                //Language file name
                this.File = Path.GetFileName(sPath);

                //Parse xml
                return FromXmlNode(oDoc.FirstChild);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Snapshot of the keys as strings; if copying fails (for example a non-string key), the
        /// list comes back empty instead of throwing.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> arNames = new List<string>();
            try
            {
                int nCount = this.Count;
                string[] oKeys = new string[nCount];
                base.Keys.CopyTo(oKeys, 0);
                arNames.AddRange(oKeys);
            }
            catch { }
            return arNames;
        }
    }

    #endregion

    #region Localization - Store all Languages

    /// <summary>
    /// Editor model for all languages. m_arLanguages and every value node's Values list are kept
    /// parallel: Values[i] is the text for m_arLanguages[i]. Adding or removing a language has to
    /// update both, which CreateNewLanguage and RemoveLanguage do.
    /// </summary>
    public class Localization
    {
        #region Load and Store Languages

        /// <summary>
        /// Order matters: a language's index here is the index of its text in each LangNode.Values.
        /// </summary>
        private List<Language> m_arLanguages = new List<Language>();
        /// <summary>
        /// Top-level nodes of the merged key tree, for example "Forms" for the key
        /// "Forms-About-Title".
        /// </summary>
        private LangNodes m_oNodes = new LangNodes();

        public int LanguagesCount
        {
            get { return m_arLanguages.Count; }
        }

        public string this[int index]
        {
            get { return m_arLanguages[index].Name; }
        }

        public LangNodes Nodes
        {
            get { return m_oNodes; }
        }

        /// <summary>
        /// Resets both the language list and the tree, so nothing stays out of step with the Values
        /// order.
        /// </summary>
        public void Clear()
        {
            m_arLanguages.Clear();
            m_oNodes.Clear();
        }

        /// <summary>
        /// Must run in this order: languages are loaded first, then their merged key names, then
        /// one value per language is attached to each tree node.
        /// </summary>
        public void FromFiles(List<string> arPaths)
        {
            //Remove curent languages
            this.Clear();

            //Add all languages
            AddFiles(arPaths);

            //Get the names
            List<string> arNames = GetNames();

            //Collect nodes
            LoadNodes(arNames);
        }

        /// <summary>
        /// Writes one file per language by walking the shared tree with that language's index. The
        /// root element is wrapped as &lt;language name="..."&gt; so FromXmlFile can read it back.
        /// No languages counts as success; a missing folder, an empty language name or any write
        /// error gives false.
        /// </summary>
        public bool ToFiles(string sFolder)
        {
            //Check Parameters
            try
            {
                if (m_arLanguages.Count < 1) return true;
                if (sFolder == null || sFolder.Length < 1 || !Directory.Exists(sFolder)) return false;
            }
            catch { }

            //Action
            try
            {
                //Loop
                for (int nLangIndex = 0; nLangIndex < m_arLanguages.Count; nLangIndex++)
                {
                    if (m_arLanguages[nLangIndex].Name.Length < 1) return false;
                    string sXml = "";
                    for (int i = 0; i < m_oNodes.Count; i++)//Interate all First Level Nodes
                    {
                        sXml += m_oNodes[i].ToXmlString(nLangIndex, " ");
                    }
                    sXml = "<language name=\"" + m_arLanguages[nLangIndex].Name + "\">\r\n" + sXml + "</language>";
                    // Overwrites Folder\File with UTF-8 text.
                    System.IO.File.WriteAllText(sFolder + "\\" + m_arLanguages[nLangIndex].File, sXml, System.Text.Encoding.UTF8);
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Return codes: 0 created, 1 the path could not be built, 2 the name already has children
        /// or values, 3 exception. With bValue false only the group path is created and no values
        /// are added.
        /// </summary>
        public int CreateNewValue(string sFullName, bool bValue, out LangNode oLang)
        {
            oLang = null;
            //Check Parameters

            try
            {
                oLang = CreateNode(sFullName);
                if (oLang == null) return 1;//Error creating the node

                // CreateNode returns an existing node when the path already exists, so the check
                // for children or values is what detects duplicates.
                if (oLang.Nodes.Count > 0 || oLang.Values.Count > 0) return 2;//A node or value exist with this name

                int i;
                if (bValue)//If the user created a value, not only a node
                {
                    // One empty string per language keeps Values parallel to m_arLanguages, and
                    // the flat table of each language gets the key as well.
                    for (i = 0; i < m_arLanguages.Count; i++)
                    {
                        oLang.Values.Add("");
                        m_arLanguages[i].Add(sFullName, "");
                    }
                }
                return 0;//Its ok
            }
            catch
            {
            }
            return 3;//Unknown error
        }

        /// <summary>
        /// Removes the key and any keys below it from every language, then detaches the matching
        /// tree node. A name without '-' is looked up among the top-level nodes. Otherwise the
        /// parent is found from the text before the last '-', e.g. "Forms-About" for
        /// "Forms-About-Title". It returns true even when no node matched.
        /// </summary>
        public bool RemoveValue(string sFullName)
        {
            try
            {
                if (sFullName == null || sFullName.Length < 1) return false;

                int i, k;
                for (i = 0; i < m_arLanguages.Count; i++)
                {
                    m_arLanguages[i].RemoveValues(sFullName);
                }

                //Find a value
                int nNameIndex = sFullName.LastIndexOf('-');
                if (nNameIndex < 0)
                {
                    i = m_oNodes.FindByFullName(sFullName);
                    if (i >= 0) m_oNodes.RemoveAt(i);
                }
                else
                {
                    string sParentName = sFullName.Substring(0, nNameIndex);
                    LangNode oParent = this.FindNode(sParentName);
                    if (oParent != null)
                    {
                        k = oParent.Nodes.FindByFullName(sFullName);
                        if (k >= 0)
                            oParent.Nodes.RemoveAt(k);
                    }
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Return codes: 0 added, 1 empty file or name, 2 a language already uses this file name
        /// (ignoring case), 3 exception, which includes a null argument.
        /// </summary>
        public int CreateNewLanguage(string sFile, string sName)
        {
            try
            {
                //Check parameters
                if (sFile.Length < 1 || sName.Length < 1) return 1;//Invalid name or file

                //Check if exist
                for (int i = 0; i < m_arLanguages.Count; i++)
                {
                    if (string.Compare(m_arLanguages[i].File, sFile, true) == 0) return 2;//This file already exist in list
                }

                //Create the new language
                Language oLang = new Language();
                oLang.Name = sName;
                oLang.File = sFile;

                //Get all defined nodes
                List<string> arNames = GetNames();
                if (arNames != null && arNames.Count > 0)
                {
                    for (int i = 0; i < arNames.Count; i++)
                    {
                        oLang.Add(arNames[i], "");
                    }
                }

                //Add the new language
                m_arLanguages.Add(oLang);

                //Copy enous empty values to all lang nodes
                m_oNodes.AddEmptyValueToAllNodes();

                return 0;//OK
            }
            catch { }
            return 3;//Unknown error
        }

        /// <summary>
        /// Removes the language, its column of values from the tree, and its file in sFolder if one
        /// exists. Returns false for an index outside the list or on any error.
        /// </summary>
        public bool RemoveLanguage(string sFolder, int nLanguageIndex)
        {
            try
            {
                //Check Parameters
                if (nLanguageIndex < 0 || nLanguageIndex >= m_arLanguages.Count)
                    return false;//Can`t remove the language at that index

                //Remember file
                string sFile = m_arLanguages[nLanguageIndex].File;

                //Remove from Curent Languages
                m_arLanguages.RemoveAt(nLanguageIndex);

                //Remove value from all nodes
                m_oNodes.RemoveValueFromAllNodes(nLanguageIndex);

                //Remove the old definition file
                if (sFolder != null && sFolder.Length > 0)
                {
                    string sFullPath = sFolder + "\\" + sFile;
                    if (System.IO.File.Exists(sFullPath))
                    {
                        // Resets attributes first because File.Delete fails on a read-only file.
                        System.IO.File.SetAttributes(sFullPath, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(sFullPath);
                    }
                }
                return true;
            }
            catch { }
            return false;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void AddFiles(List<string> arPaths)
        {

            //Check Parameters

            //Action
            for (int i = 0; i < arPaths.Count; i++)
            {
                // A file that fails to parse is skipped, so the language indexes follow the order
                // of the files that loaded, not the order of arPaths.
                try
                {
                    //Load Xml Document
                    Language oLanguage = new Language();

                    //Parse Language
                    if (oLanguage.FromXmlFile(arPaths[i]))
                    {
                        try
                        {
                            m_arLanguages.Add(oLanguage);
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Merges keys from all languages, sorts them, and removes case-insensitive duplicates by
        /// comparing neighbours from the end. Example: "A-b", "a-B" keeps only the one that sorts
        /// first. Only duplicates that end up next to each other are removed.
        /// </summary>
        private List<string> GetNames()
        {
            List<string> arNames = new List<string>();
            for (int i = 0; i < m_arLanguages.Count; i++)
            {
                arNames.AddRange(m_arLanguages[i].GetNames());
            }

            //Sort
            arNames.Sort();

            //Remove duplicate names
            for (int i = arNames.Count - 2; i >= 0; i--)
            {
                if (string.Compare(arNames[i + 1], arNames[i], true) == 0)
                    arNames.RemoveAt(i + 1);
            }

            return arNames;
        }

        /// <summary>
        /// Builds the tree path for each name and appends one value per language in list order. A
        /// language that lacks the key contributes "".
        /// </summary>
        private void LoadNodes(List<string> arNames)
        {
            for (int i = 0; i < arNames.Count; i++)
            {
                //Create the new node
                LangNode oNode = CreateNode(arNames[i]);

                if (oNode != null)
                {
                    //Get all values
                    for (int j = 0; j < m_arLanguages.Count; j++)
                    {
                        oNode.Values.Add(m_arLanguages[j].Get(arNames[i], ""));
                    }
                }
            }
        }

        /// <summary>
        /// Walks or creates one tree level per '-' segment, building the cumulative full name as it
        /// goes. For "Forms-About-Title" this creates or finds "Forms", then "Forms-About", then
        /// "Forms-About-Title", and returns the deepest node. Any error gives null.
        /// </summary>
        private LangNode CreateNode(string sFullName)
        {
            try
            {
                string[] arNames = sFullName.Split(new char[] { '-' });
                LangNode oNode = null;

                LangNodes oNodes = m_oNodes;
                string sNodeFullName = "";

                for (int i = 0; i < arNames.Length; i++)
                {
                    if (i > 0)
                        sNodeFullName += "-";
                    sNodeFullName += arNames[i];
                    oNode = CreateNode(sNodeFullName, arNames[i], oNodes);
                    if (oNode == null)
                        break;
                    oNodes = oNode.Nodes;
                }
                return oNode;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Matches siblings by short name, ignoring case, and reuses the existing node; a new node
        /// is appended at the end of oNodes.
        /// </summary>
        private LangNode CreateNode(string sFullName, string sName, LangNodes oNodes)
        {
            try
            {
                int i;
                for (i = 0; i < oNodes.Count; i++)
                {
                    if (string.Compare(sName, oNodes[i].Name, true) == 0)
                        return oNodes[i];
                }

                LangNode oNode = new LangNode(sFullName, sName);
                oNodes.Add(oNode);
                return oNode;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Descends the tree segment by segment, ignoring case, and returns the node matched at the
        /// last segment, or null.
        /// </summary>
        private LangNode FindNode(string sFullName)
        {
            try
            {
                string[] arNames = sFullName.Split(new char[] { '-' });
                LangNodes arNodes = m_oNodes;
                int i, k;
                for (i = 0; i < arNames.Length; i++)
                {
                    for (k = 0; k < arNodes.Count; k++)
                    {
                        if (string.Compare(arNames[i], arNodes[k].Name, true) == 0)
                        {
                            if (i == arNames.Length - 1)
                                return arNodes[k];
                            arNodes = arNodes[k].Nodes;
                            break;
                        }
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// No bounds check: an invalid index throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetLanguageFileName(string sFolder, int nLanguageIndex)
        {
            return sFolder + "\\" + m_arLanguages[nLanguageIndex].File;
        }

        #endregion
    }

    #endregion

    #region Localizer - pars and translate string at runtime

    /// <summary>
    /// Runtime translator used by forms through Localizer.Main. Languages loaded with Add are only
    /// searched by name; nothing here edits them.
    /// </summary>
    public class Localizer
    {
        #region Singleton

        public static Localizer Main = new Localizer();

        #endregion

        #region Variables

        /// <summary>
        /// Name of the selected language, or "" when none matched.
        /// </summary>
        private string m_sCurLanguage = "";
        /// <summary>
        /// Table used by Get; null means every lookup returns the caller's default.
        /// </summary>
        private Language m_oCurLanguage = null;

        private List<Language> m_arLanguages = new List<Language>();
        /// <summary>
        /// Windows placed here by callers receive OnLocalize whenever a language is selected; Clear
        /// does not empty this list.
        /// </summary>
        private List<ILocalizeWindow> m_arWindows = new List<ILocalizeWindow>();

        #endregion

        #region Propiertes

        /////////////////////////////////////////////////////////////////////////////

        public int LanguagesCount
        {
            get { return m_arLanguages.Count; }
        }

        public string this[int index]
        {
            get { return m_arLanguages[index].Name; }
        }

        /////////////////////////////////////////////////////////////////////////////

        public string CurrentLanguage
        {
            get { return m_sCurLanguage; }
            // The name is matched against the loaded languages ignoring case. On a match the
            // language becomes current and every registered window is re-translated. Null, empty
            // or unknown names leave no current language, so Get then returns defaults.
            set
            {
                //Remember
                this.m_sCurLanguage = value;

                //Clean detailse
                m_sCurLanguage = "";
                m_oCurLanguage = null;

                if (value == null || value.Length < 1)
                    return;

                for (int i = 0; i < this.m_arLanguages.Count; i++)
                {
                    if (string.Compare(value, m_arLanguages[i].Name, true) == 0)
                    {
                        m_sCurLanguage = value;
                        m_oCurLanguage = m_arLanguages[i];
                        //Localize all Windows
                        this.LocalizeWindows();
                        return;
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////

        public List<ILocalizeWindow> Windows
        {
            get { return m_arWindows; }
        }

        #endregion

        #region Localization

        /////////////////////////////////////////////////////////////////////////////

        public string Get(string sName, string sDefValue)
        {
            if (m_oCurLanguage == null)
                return sDefValue;
            else
                return m_oCurLanguage.Get(sName, sDefValue);
        }

        /// <summary>
        /// After this call, lookups return defaults until languages are added again and
        /// CurrentLanguage is set.
        /// </summary>
        public void Clear()
        {
            m_arLanguages.Clear();

            m_sCurLanguage = "";

            m_oCurLanguage = null;
        }

        /////////////////////////////////////////////////////////////////////////////

        public void Add(List<string> arPaths)
        {
            // Files that fail to load are skipped silently; later files with the same name are
            // still added.
            for (int i = 0; i < arPaths.Count; i++)
            {
                try
                {
                    //Load Xml Document
                    Language oLanguage = new Language();

                    //Parse Language
                    if (oLanguage.FromXmlFile(arPaths[i]))
                    {
                        try
                        {
                            m_arLanguages.Add(oLanguage);
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        #endregion

        #region Form registration & Runtime translation

        /// <summary>
        /// Walks up the whole parent chain and keeps the last ILocalizeWindow found, so the
        /// outermost localizable container is re-translated, not the nearest one.
        /// </summary>
        public void Localize(Control oControl)
        {
            if (oControl == null)
                return;

            ILocalizeWindow oWindow = null;
            Control oParent = oControl;
            while (oParent != null)
            {
                if (oParent is ILocalizeWindow)
                    oWindow = (ILocalizeWindow)oParent;
                oParent = oParent.Parent;
            }

            if (oWindow != null)
                oWindow.OnLocalize();
        }

        public void LocalizeWindows()
        {
            for (int i = 0; i < m_arWindows.Count; i++)
            {
                if (m_arWindows[i] != null)
                    m_arWindows[i].OnLocalize();
            }
        }

        #endregion
    }

    #endregion

    #region LangNode - Holds a language node / definition

    /// <summary>
    /// Summary description for LangNode.
    /// </summary>
    public class LangNode
    {
        #region Variables

        /////////////////////////////////////////////////////////////////////////////

        public string Name = "";
        /// <summary>
        /// Dash-joined path from the top of the tree, e.g. "Forms-About-Title"; Name holds only the
        /// last segment.
        /// </summary>
        public string FullName = "";
        /// <summary>
        /// One entry per language, indexed like Localization's language list. A non-empty list
        /// marks the node as a value node.
        /// </summary>
        public List<string> Values = new List<string>();
        /// <summary>
        /// Child nodes of a group; a value node written by ToXmlString ignores them.
        /// </summary>
        public LangNodes Nodes = new LangNodes();

        #endregion

        #region Constructor

        public LangNode(string sFullName, string sName)
        {
            this.FullName = sFullName;
            this.Name = sName;
        }

        #endregion

        #region Metods

        /////////////////////////////////////////////////////////////////////////////

        public void Clear()
        {
            FullName = "";
            Name = "";
            Values.Clear();
            Nodes.Clear();
        }

        /////////////////////////////////////////////////////////////////////////////

        public string ToXmlString(int nIndex, string sPrefix)
        {
            // Value node: writes a single element built by SetString from the value after
            // StringToXml. An nIndex outside Values throws.
            if (Values.Count > 0)
                return sPrefix + MELSALIO.RSS.Classes.Xml.Common.SetString(Name, MELSALIO.RSS.Classes.Xml.Common.StringToXml(this.Values[nIndex])) + "\r\n";
            // Group node: writes its children one space deeper, between an opening and a closing
            // tag for this node's name.
            if (Nodes.Count > 0)
            {
                //Make The XML
                string sXml = "";
                for (int i = 0; i < this.Nodes.Count; i++)
                {
                    sXml += this.Nodes[i].ToXmlString(nIndex, sPrefix + " ");
                }
                return sPrefix + "<" + Name + ">\r\n" + sXml + sPrefix + "</" + Name + ">\r\n";

            }
            // A node with neither values nor children, as CreateNewValue makes with bValue false,
            // is written as an element with empty text.
            return sPrefix + MELSALIO.RSS.Classes.Xml.Common.SetString(Name, "") + "\r\n";
        }

        #endregion
    }

    public class LangNodes : List<LangNode>
    {
        public int FindByFullName(string sFullName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Compare(this[i].FullName, sFullName, true) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Recursively appends "" only to nodes that already hold values, so group nodes stay
        /// value-free after a language is added.
        /// </summary>
        public void AddEmptyValueToAllNodes()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Nodes.Count > 0)
                    this[i].Nodes.AddEmptyValueToAllNodes();
                if (this[i].Values.Count > 0)
                    this[i].Values.Add("");
            }
        }

        public void RemoveValueFromAllNodes(int nValueIndex)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Nodes.Count > 0)
                    this[i].Nodes.RemoveValueFromAllNodes(nValueIndex);
                // Nodes whose Values list is shorter than the index are skipped, so the call never
                // throws on an uneven tree.
                if (this[i].Values.Count > 0 && nValueIndex < this[i].Values.Count)
                    this[i].Values.RemoveAt(nValueIndex);
            }
        }
    }

    #endregion
}
