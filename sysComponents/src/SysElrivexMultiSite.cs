/*
 * Holds a list of sites and keeps that list in step with the XML configuration node and with the
 * command descriptions registered in commonDefs. init builds the list from ElrivexSite children
 * under ElrivexSites, and the sites setter writes an edited list back to the node and re-registers
 * one command per site. generateCommunicationObj and generateCommunicationObjPost then add one
 * unsigned-integer communication object per site and write a server form of each site into the
 * given node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    [UIComponentPriority(10, 99, 1, true, true)]
    public class SysElrivexMultiSite : SysGenericObj
    {
        private List<ElrivexMultiSite> _sites;

        public SysElrivexMultiSite()
        {
            _sites = new List<ElrivexMultiSite>();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // A missing ElrivexSites element just leaves the list empty; children with any other
            // name are skipped.
            XmlNode root_node = XmlCfg["ElrivexSites"];
            if (root_node != null)
                foreach (XmlNode site_node in root_node.ChildNodes)
                    if (site_node.Name == "ElrivexSite")
                    {
                        ElrivexMultiSite site = new ElrivexMultiSite();
                        site.initWithDelegates(site_node, validateNewFile);

                        // Only a non-main project reads each site's main communication object back
                        // from its own node.
                        if (!is_main_project)
                            site.readMainCommObjFromXml(site_node);

                        _sites.Add(site);
                    }

            // This runs after the list is filled, so command generation sees every loaded site.
            base.generateStatusAndCommandsAfterInit();
        }

        public override void generateCommandDescs()
        {
            // Clearing first stops a repeated call, such as from the sites setter, from leaving
            // commands for sites that were removed.
            removeCommandDescs();

            GenericCommandParam param_site = new GenericCommandParam(
                Resources.SysElrivexMultiSite.Select_multi_site_command,
                "site", GenericCommandParam.GenericCommandParamType.text
            );

            string htmlName = getHtmlName() + "@" + index.ToString();
            string desc = getDescription();

            // Each site gets one command, named from this object's name and the site name, and the
            // site itself is passed in.
            foreach (ElrivexMultiSite site in sites)
            {
                GenericCommandDesc cmd = new GenericCommandDesc
                (
                    "site_commands", name + "-" + site.site_name, 1,
                    new GenericCommandParam[] { param_site },
                    htmlName + "|Site", site.index,
                    site, 1400, 10, 80, 0, this, name, null, desc
                );

                cmd.addCommandToSystem();
            }
        }

        public override void removeCommandDescs()
        {
            string htmlName = getHtmlName() + "@" + index.ToString();
            List<string> toRemove = new List<string>();

            // Keys are gathered first and removed afterwards, because removing entries from a
            // dictionary while enumerating it throws.
            foreach (string key in commonDefs.commandDescs.Keys)
            {
                // This matches by substring, so it removes every key containing this object's html
                // name, '@', its index and '|'.
                if (key.Contains(htmlName + "|"))
                    toRemove.Add(key);
            }
            foreach (string key in toRemove)
            {
                commonDefs.commandDescs.Remove(key);
            }
        }

        public override void removeStatusDescs()
        {
            // no status description to remove...
        }

        public bool generateCommunicationObj(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement node = (XmlElement)oggetto;
            var xmlDoc = oggetto.OwnerDocument;

            foreach (var site in sites)
            {
                // Both conversion tables are replaced with empty ones on each call rather than
                // kept from an earlier run.
                site.fromMainToSubConvTable = new Dictionary<int, CommunicationObject>();
                site.fromSubToMainConvTable = new Dictionary<int, CommunicationObject>();

                site._main_comm_object = new CommunicationObject();
                site._main_comm_object._type = CommunicationObject.ObjType._uint;
                // ArrayList.Add returns the new item's position, which becomes the object's index;
                // with five objects already present, the first site gets 5 and the next gets 6.
                site._main_comm_object._index = comm_objects.Add(site._main_comm_object);
            }
            // The result is true whatever the contents of the site list.
            return true;
        }

        public void generateCommunicationObjPost(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement node = (XmlElement)oggetto;
            XmlDocument docXml = oggetto.OwnerDocument;

            XmlNode vals_node = oggetto["ElrivexSites"];
            if (vals_node == null)
            {
                vals_node = docXml.CreateElement("ElrivexSites");
                oggetto.AppendChild(vals_node);
            }
            // RemoveAll clears the children and attributes of ElrivexSites, so the site list is
            // rebuilt rather than appended to.
            vals_node.RemoveAll();

            foreach (ElrivexMultiSite site in _sites)
            {
                var siteNode = docXml.CreateElement("ElrivexSite");
                site.updateNodeForServer(ref siteNode);

                vals_node.AppendChild(siteNode);
            }
        }

        public Dictionary<string, ComponentInfo> GetSites()
        {
            Dictionary<string, ComponentInfo> nl = new Dictionary<string, ComponentInfo>();
            foreach (ElrivexMultiSite site in sites)
                nl.Add(site.index.ToString(), new ComponentInfo(site.site_name ?? "", site.index, true));
            return nl;
        }

        public System.Collections.ArrayList getUsedResources()
        {
            var ret = new System.Collections.ArrayList();
            foreach (ElrivexMultiSite site in sites)
            {
                // A res_index of -1 adds no entry; a res_index of 3 adds "res3.site".
                if (site.res_index != -1)
                    ret.Add(String.Format("res{0}.site", site.res_index));
            }
            // This returns null, not an empty list, when no site uses a resource.
            return ret.Count > 0 ? ret : null;
        }

        #region Properties
        [PropertyOrder(10)]
        [Editor(typeof(ElrivexMultiSiteEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public List<ElrivexMultiSite> sites 
        {
            get { return this._sites; }
            set 
            { 
                this._sites = value;
                // With no node attached, only the list is replaced, but the commands below are
                // still regenerated.
                if (this.my_node != null)
                {
                    var doc = this.my_node.OwnerDocument;

                    XmlNode vals_node = this.my_node["ElrivexSites"];
                    if (vals_node == null)
                    {
                        vals_node = doc.CreateElement("ElrivexSites");
                        this.my_node.AppendChild(vals_node);
                    }
                    vals_node.RemoveAll();

                    foreach (ElrivexMultiSite site in value)
                    {
                        var siteNode = doc.CreateElement("ElrivexSite");
                        // This uses updateNode, whereas generateCommunicationObjPost writes the
                        // server form with updateNodeForServer.
                        site.updateNode(ref siteNode);

                        vals_node.AppendChild(siteNode);
                    }
                }

                removeCommandDescs();
                generateCommandDescs();
            }
        }
        #endregion
    }
}
