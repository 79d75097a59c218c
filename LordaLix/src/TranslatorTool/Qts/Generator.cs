using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using LordaLix.TranslatorTool.Culture;
using ProjectManager.Business;

namespace LordaLix.TranslatorTool.Qts
{
    /// <summary>
    /// Writes the project's translations for the panels, one Qt translation source file per
    /// language (&lt;language&gt;.ts in the project folder, so the deploy package takes them): each
    /// translatable object's name is a source text and its text in that language the translation.
    /// </summary>
    internal static class Generator
    {
        /// <summary>
        /// Writes one .ts file per language, and nothing when the tree view or the language list is
        /// null. A file that already exists under the same name is overwritten.
        /// </summary>
        internal static void WriteOutput(string sourceLanguage, string[] languages, TreeView treeView)
        {
            if (treeView == null || languages == null)
                return;
            var components = new List<ITranslatableComponent>();
            Collect(treeView.Nodes, components);

            // A source language of "-1" or empty leaves the sourcelanguage attribute empty rather
            // than looking up an XML name.
            string sourceName = sourceLanguage != "-1" && !string.IsNullOrEmpty(sourceLanguage) ? AvailableLanguage.GetXmlNameFromLCID(sourceLanguage) : string.Empty;
            foreach (string language in languages)
            {
                var document = new XmlDocument();
                document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement ts = document.CreateElement("TS");
                ts.SetAttribute("version", "2.1");
                ts.SetAttribute("language", AvailableLanguage.GetXmlNameFromLCID(language));
                ts.SetAttribute("sourcelanguage", sourceName);
                document.AppendChild(ts);
                XmlElement context = document.CreateElement("context");
                XmlElement name = document.CreateElement("name");
                // All messages go into a single context named after the tree view, so every
                // language file uses the same context name.
                name.InnerText = treeView.Name;
                context.AppendChild(name);
                ts.AppendChild(context);

                foreach (ITranslatableComponent component in components)
                {
                    XmlElement message = document.CreateElement("message");
                    XmlElement source = document.CreateElement("source");
                    // A null name is written as an empty source text.
                    source.InnerText = component.GetName() ?? string.Empty;
                    XmlElement translation = document.CreateElement("translation");
                    // A missing or empty translation gets type="unfinished" and no text, which
                    // Qt's translation tools show as still to be translated.
                    if (component.TryGetComponentTranslation(language, out string translated) && !string.IsNullOrEmpty(translated))
                        translation.InnerText = translated;
                    else
                        translation.SetAttribute("type", "unfinished");
                    message.AppendChild(source);
                    message.AppendChild(translation);
                    context.AppendChild(message);
                }

                document.Save(Path.Combine(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, AvailableLanguage.GetXmlNameFromLCID(language) + ".ts"));
            }
        }

        private static void Collect(TreeNodeCollection nodes, List<ITranslatableComponent> components)
        {
            foreach (TreeNode node in nodes)
            {
                // Depth-first walk in which a parent comes before its children, so messages follow
                // the tree's order. A tag has to pass CanCast and also implement
                // ITranslatableComponent.
                if (TranslatorStaticWorkload.CanCast(node.Tag) && node.Tag is ITranslatableComponent component)
                    components.Add(component);
                Collect(node.Nodes, components);
            }
        }
    }
}
