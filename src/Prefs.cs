/*
 * Keeps the program's settings in two XML files under a fixed subfolder of the local application
 * data folder. Settings.xml holds named string, bool and int values plus indexed app entries.
 * loadprefs must run first, because it builds the in-memory document and root element that every
 * Get and Set method searches. Each Set method writes the whole document back to disk. Apps.xml
 * holds the App list: Apps is filled from it when the class is first used, and the file is
 * rewritten in full whenever SetApp by name changes the list. IsInternetAdapter separately filters
 * network interfaces by physical address prefix and by name.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;


namespace NetLaunch
{
    class Prefs
    {
        /// <summary>
        /// Full path of Settings.xml, set by loadprefs; every Set method saves to it.
        /// </summary>
        static string xmlfile;
        static string appdata;

        /// <summary>
        /// In-memory copy of Settings.xml and its root element; every Get and Set method searches
        /// rootNode, so loadprefs must set both before any of those methods is called.
        /// </summary>
        static XmlDocument xmlDoc;
        static XmlElement rootNode;

        /// <summary>
        /// Filled by the static initializer, so Apps.xml is read on first use of Prefs, before
        /// loadprefs runs; that is why getAppList computes appdata itself instead of relying on
        /// loadprefs.
        /// </summary>
        public static List<App> Apps = getAppList();

        public static void loadprefs()
        {
            appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Briteto\\NetLaunch";
            xmlfile = appdata + @"\Settings.xml";

            xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs that the
            // file refers to.
            xmlDoc.XmlResolver = null;

            if (File.Exists(xmlfile))
            {
                try
                {
                    xmlDoc.Load(xmlfile);
                    // LastChild rather than the first child, so an XML declaration or a leading
                    // comment before the root element is passed over.
                    rootNode = (XmlElement)xmlDoc.LastChild;
                }
                catch
                {
                    // A file that fails to load is replaced in memory by an empty Settings root;
                    // the unreadable file stays on disk until the next Set call overwrites it with
                    // the new document.
                    MessageBox.Show("Unable to load settings.xml", "Error");
                    xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(rootNode = xmlDoc.CreateElement("Settings"));
                }
            }
            else
            {
                // First run: start with an empty document and create the folder so later Save
                // calls have somewhere to write; nothing reaches disk until a Set method runs.
                xmlDoc.AppendChild(rootNode = xmlDoc.CreateElement("Settings"));
                if (!Directory.Exists(appdata))
                    Directory.CreateDirectory(appdata);
            }
            // GetInt returns 0 when defaultMode has never been stored.
            Testing.mode = GetInt("defaultMode");
        }

        public static string GetString(string name)
        {
            // Finds a strValue element anywhere below the root whose name attribute equals the
            // given name.
            XmlElement Node = rootNode.SelectSingleNode("descendant::strValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                // Null rather than an empty string marks a missing key, so callers can tell an
                // unset value from a blank one.
                return null;
            }
            else
            {
                return Node.InnerText;
            }
        }

        public static void SetString(string name, string value)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::strValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                // A new key gets a strValue element under the root whose only attribute is name,
                // which is why index 0 addresses it.
                rootNode.AppendChild(Node = xmlDoc.CreateElement("strValue"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("name"));
                Node.Attributes[0].Value = name;
            }

            Node.InnerText = value;
            // Every Set call saves the whole document to Settings.xml immediately.
            xmlDoc.Save(xmlfile);
        }

        public static bool GetBool(string name)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::boolValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                return false;
            }
            else
            {
                // Only the exact text "true" reads as true; any other text, including "True", and
                // a missing key both give false.
                return (Node.InnerText == "true");
            }
        }

        public static void SetBool(string name, bool value)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::boolValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                rootNode.AppendChild(Node = xmlDoc.CreateElement("boolValue"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("name"));
                Node.Attributes[0].Value = name;
            }
            Node.InnerText = value ? "true" : "false";
            xmlDoc.Save(xmlfile);
        }

        public static int GetInt(string name)
        {
            return GetInt(name,0);
        }
        /// <summary>
        /// def is returned only when the key is absent; stored text that is not an integer makes
        /// int.Parse throw.
        /// </summary>
        public static int GetInt(string name,int def)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::intValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                return def;
            }
            else
            {
                return int.Parse(Node.InnerText);
            }
        }

        public static void SetInt(string name, int value)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::intValue[@name='" + name + "']") as XmlElement;

            if (Node == null)
            {
                rootNode.AppendChild(Node = xmlDoc.CreateElement("intValue"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("name"));
                Node.Attributes[0].Value = name;
            }

            Node.InnerText = System.Convert.ToString(value);
            xmlDoc.Save(xmlfile);
        }

        /// <summary>
        /// Looks up an app element by its index attribute and returns attributes 1 to 5 by
        /// position: name, path, args, whenup and whendown, in the order SetApp(int, ...) creates
        /// them. A missing entry gives an array of empty strings.
        /// </summary>
        public static string[] GetApp(int index)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::app[@index='" + index + "']") as XmlElement;

            if (Node == null)
            {
                return new string[] { "", "", "", "" };
            }
            else
            {
                return new string[] { Node.Attributes[1].Value, Node.Attributes[2].Value, Node.Attributes[3].Value, Node.Attributes[4].Value, Node.Attributes[5].Value };
            }
        }
        public static string[] GetApp(string name)
        {
            XmlElement Node = rootNode.SelectSingleNode("descendant::app[@name='"+name+"']") as XmlElement;

            if (Node == null)
            {
                return new string[] { "", "", "", "" };
            }
            else
            {
                return new string[] { Node.Attributes[1].Value, Node.Attributes[2].Value, Node.Attributes[3].Value, Node.Attributes[4].Value, Node.Attributes[5].Value };
            }
        }
        public static void SetApp(int index, string name, string path, string args,string whenup, string whendown)
        {
            // Entries are keyed by index. An existing element keeps its attributes and only their
            // values are replaced, so positions 0 to 5 must stay in the order they are created
            // below.
            XmlElement Node = rootNode.SelectSingleNode("descendant::app[@index='" + index + "']") as XmlElement;
            if (Node == null)
            {
                rootNode.AppendChild(Node = xmlDoc.CreateElement("app"));

                Node.Attributes.Append(xmlDoc.CreateAttribute("index"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("name"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("path"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("args"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("whenup"));
                Node.Attributes.Append(xmlDoc.CreateAttribute("whendown"));
                
            }
            Node.Attributes[0].Value = index.ToString();
            Node.Attributes[1].Value = name;
            Node.Attributes[2].Value = path;
            Node.Attributes[3].Value = args;
            Node.Attributes[4].Value = whenup;
            Node.Attributes[5].Value = whendown;
            xmlDoc.Save(xmlfile); 
        }
        /// <summary>
        /// Counts app elements in Settings.xml only; the Apps list loaded from Apps.xml is not
        /// included.
        /// </summary>
        public static int numApps()
        {
            return rootNode.SelectNodes("descendant::app").Count;
        }

        /// <summary>
        /// Replaces or adds an entry in Apps by name and rewrites Apps.xml; Settings.xml is not
        /// touched. Removing the old entry first keeps names unique, and the replacement moves to
        /// the end of the list.
        /// </summary>
        public static void SetApp(string name, string path, string args, string whenup, string whendown)
        {
            App oldApp = Apps.Find(p => p.Name == name);
            if (oldApp != null) Apps.Remove(oldApp);
            // The display text "Do Nothing" is mapped to the enum member name DoNothing. Any other
            // text that is not a WhatDo member makes Enum.Parse throw, after the old entry has
            // already been removed from Apps but before Apps.xml is rewritten.
            if (whenup == "Do Nothing")
                whenup = "DoNothing";

            if (whendown == "Do Nothing")
                whendown = "DoNothing";


            WhatDo WhenUp = (WhatDo)Enum.Parse(typeof(WhatDo), whenup);

            WhatDo WhenDown = (WhatDo)Enum.Parse(typeof(WhatDo), whendown);
            Apps.Add(new App(name, path, args, WhenUp, WhenDown));
            

            setAppList(Apps);
            

        }

        /// <summary>
        /// Returns false when the physical address, written as an uppercase hex string with no
        /// separators, begins with any listed prefix, or when the name contains Bluetooth or
        /// Loopback; any other interface gives true. Example: an address printed as 080027AB12CD
        /// matches the 080027 prefix and returns false.
        /// </summary>
        internal static bool IsInternetAdapter(NetworkInterface adaptor)
        {
            string address = adaptor.GetPhysicalAddress().ToString();
            
            if (address.StartsWith("00000000"))
                return false;

            if (address.StartsWith("000569") || address.StartsWith("000C29") || address.StartsWith("005056"))
            {
                return false;
            }
            if (address.StartsWith("001C42"))
            {
                return false;
            }
            if (address.StartsWith("0003FF"))
            {
                return false;
            }
            if (address.StartsWith("000F4B"))
            {
                return false;
            }
            if (address.StartsWith("00163E"))
            {
                return false;
            }
            if (address.StartsWith("080027"))
            {
                return false;
            }
            // Name checks are case-sensitive substring matches.
            if (adaptor.Name.IndexOf("Bluetooth") != -1)
            {
                return false;
            }
            if (adaptor.Name.IndexOf("Loopback") != -1)
            {
                return false;
            }
            if (address.StartsWith("0023C3"))
            {
                return false;
            }
            if (address.StartsWith("00FF15"))
            {
                return false;
            }
            if (address.StartsWith("0250F2"))
            {
                return false;
            }

            return true;
        }

        internal static List<App> getAppList()
        {
            appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Briteto\\NetLaunch";
            string appsfile = appdata + @"\Apps.xml";
            List<App> serApps = new List<App>();

            // When Apps.xml is missing or unreadable, the result is an empty list, and the next
            // change overwrites the file on disk.
            if (File.Exists(appsfile))
            { 
                // The serializer is built from the list type, so it reads the same layout that
                // setAppList writes.
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(serApps.GetType()); 
                using (XmlReader r = XmlReader.Create(appsfile))
                {
                    try { serApps = (List<App>)s.Deserialize(r); }
                    catch (InvalidOperationException) { }
                }
            }
            return serApps;
        }
        internal static void setAppList(List<App> collection)
        {
            appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Briteto\\NetLaunch";
            string appsfile = appdata + @"\Apps.xml";
            var s = new System.Xml.Serialization.XmlSerializer(collection.GetType());
            // XmlWriter.Create replaces any existing Apps.xml, so the file holds exactly the list
            // passed in, with nothing merged from before.
            var w = System.Xml.XmlWriter.Create(appsfile); 
            s.Serialize(w, collection); 
            w.Close();
        }

    }
}
