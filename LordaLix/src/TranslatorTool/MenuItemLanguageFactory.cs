using LordaLix.TranslatorTool.Culture;
using Pulsar.UI.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LordaLix.TranslatorTool
{
	/// <summary>
	/// Builds the ToolStrip items for the language menus; each language item carries its language
	/// object in Tag so click handlers can recover it without parsing the text.
	/// </summary>
	public class MenuItemLanguageFactory
	{
		internal ToolStripMenuItem MoreToolStripMenuItem { get; set; }

		public ToolStripMenuItem GetMenuItem(object tag, string text, Image image, EventHandler onClick = null)
		{
			return new ToolStripMenuItem(text, image, onClick)
			{
				DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Tag = tag
			};
		}

		public ToolStripSeparator GetSeparator()
		{
			return new ToolStripSeparator();
		}

		internal ToolStripItem CloneToolStripItem(ToolStripItem toolStripItem)
		{
			return GetMenuItem(toolStripItem.Tag, toolStripItem.Text, toolStripItem.Image);
		}

		#region more

		private ToolStripMenuItem GetMoreMenuItem(LanguagesDataSet languagesDataSet,
			ToolStripItemClickedEventHandler toolStripItemClickedEnventHandler)
		{
			// Tag is an empty string rather than null, so handlers that treat a null Tag as the
			// "disable" or "remove default" command do not fire for this submenu header.
			var moreToolStripMenUItem = GetMenuItem(string.Empty, "&More...", Properties.Resources.Globe_16x);

			languagesDataSet.GetNeutralCulturesInfoGrouppedBy(out var c1,
				out var c2, out var c3, out var c4, out var c5);


			var activeLcids = new List<int>();

			if (languagesDataSet.DefaultLanguage != null)
			{
				activeLcids.Add(languagesDataSet.DefaultLanguage.CultureInfo.LCID);
			}

			foreach (var lang in languagesDataSet.CustomLanguages)
			{
				activeLcids.Add(lang.CultureInfo.LCID);
			}

			// Languages already configured as default or custom are filtered out of every group,
			// so a language can never be offered twice; a group left empty is skipped below.
			c1 = c1.Where(ci => !activeLcids.Contains(ci.LCID)).ToList();
			c2 = c2.Where(ci => !activeLcids.Contains(ci.LCID)).ToList();
			c3 = c3.Where(ci => !activeLcids.Contains(ci.LCID)).ToList();
			c4 = c4.Where(ci => !activeLcids.Contains(ci.LCID)).ToList();
			c5 = c5.Where(ci => !activeLcids.Contains(ci.LCID)).ToList();

			if (c1.Count > 0)
			{
				// The header shows the first letters of the first and last names, e.g. a group
				// running from "Afrikaans" to "Dutch" reads "A - D"; this assumes each group's
				// list keeps the order in which it was grouped, and Count > 0 guarantees both ends
				// exist.
				var text = $"{c1.FirstOrDefault().DisplayName[0]} - {c1.LastOrDefault().DisplayName[0]}";

				var toolStripMenuItem = GetMenuItem(string.Empty, text, null);

				toolStripMenuItem.DropDownItems.AddRange(c1.Select(sc => GetMenuItem(new AvailableLanguage(false, sc.Name), AvailableLanguage.ToString(sc), null)).ToArray());

				// Clicks are handled on the group submenu, not on each item, so one handler
				// receives every language in the group through ClickedItem.Tag.
				toolStripMenuItem.DropDownItemClicked += toolStripItemClickedEnventHandler;

				moreToolStripMenUItem.DropDownItems.Add(toolStripMenuItem);
			}

			if (c2.Count > 0)
			{
				var text = $"{c2.FirstOrDefault().DisplayName[0]} - {c2.LastOrDefault().DisplayName[0]}";

				var toolStripMenuItem = GetMenuItem(string.Empty, text, null);

				toolStripMenuItem.DropDownItems.AddRange(c2.Select(sc => GetMenuItem(new AvailableLanguage(false, sc.Name), AvailableLanguage.ToString(sc), null)).ToArray());

				toolStripMenuItem.DropDownItemClicked += toolStripItemClickedEnventHandler;

				moreToolStripMenUItem.DropDownItems.Add(toolStripMenuItem);
			}

			if (c3.Count > 0)
			{
				var text = $"{c3.FirstOrDefault().DisplayName[0]} - {c3.LastOrDefault().DisplayName[0]}";

				var toolStripMenuItem = GetMenuItem(string.Empty, text, null);

				toolStripMenuItem.DropDownItems.AddRange(c3.Select(sc => GetMenuItem(new AvailableLanguage(false, sc.Name), AvailableLanguage.ToString(sc), null)).ToArray());

				toolStripMenuItem.DropDownItemClicked += toolStripItemClickedEnventHandler;

				moreToolStripMenUItem.DropDownItems.Add(toolStripMenuItem);
			}

			if (c4.Count > 0)
			{
				var text = $"{c4.FirstOrDefault().DisplayName[0]} - {c4.LastOrDefault().DisplayName[0]}";

				var toolStripMenuItem = GetMenuItem(string.Empty, text, null);

				toolStripMenuItem.DropDownItems.AddRange(c4.Select(sc => GetMenuItem(new AvailableLanguage(false, sc.Name), AvailableLanguage.ToString(sc), null)).ToArray());

				toolStripMenuItem.DropDownItemClicked += toolStripItemClickedEnventHandler;

				moreToolStripMenUItem.DropDownItems.Add(toolStripMenuItem);
			}

			if (c5.Count > 0)
			{
				var text = $"{c5.FirstOrDefault().DisplayName[0]} - {c5.LastOrDefault().DisplayName[0]}";

				var toolStripMenuItem = GetMenuItem(string.Empty, text, null);

				toolStripMenuItem.DropDownItems.AddRange(c5.Select(sc => GetMenuItem(new AvailableLanguage(false, sc.Name), AvailableLanguage.ToString(sc), null)).ToArray());

				toolStripMenuItem.DropDownItemClicked += toolStripItemClickedEnventHandler;

				moreToolStripMenUItem.DropDownItems.Add(toolStripMenuItem);
			}

			return moreToolStripMenUItem;
		}

		#endregion

		#region menu entries

		/// <summary>
		/// Order is: optional disable entry with separator, default language, separator, custom
		/// languages. The separator after the default appears only when both a default and at least
		/// one custom language exist.
		/// </summary>
		internal ToolStripItem[] GetApplyMenuEntries(LanguagesDataSet languagesDataSet)
		{
			var toolStripMenuItems = new List<ToolStripItem>();

			var appliedLanguageKey = commComponents.commonDefs.AppliedLanguageKey;

			// Annulla traduzione
			if (!string.IsNullOrEmpty(appliedLanguageKey))
			{
				// Only the disable and remove entries are localized, and only Italian versus
				// English, chosen by the UI culture name prefix.
				var text = Thread.CurrentThread.CurrentUICulture.Name.StartsWith("it") ? "Disattiva traduzione" : "Disable Translation";

				// A null Tag marks this entry as the disable command rather than a language.
				var toolStripMenuItem = GetMenuItem(null, text, null);

				toolStripMenuItems.Add(toolStripMenuItem);

				toolStripMenuItems.Add(GetSeparator());
			}

			if (languagesDataSet.DefaultLanguage != null)
			{
				var toolStripMenuItem = GetMenuItem(languagesDataSet.DefaultLanguage, languagesDataSet.DefaultLanguage.ToString(), Form1.GetCultureFlag(languagesDataSet.DefaultLanguage.CultureInfo));

				// Mark as checked the applied language
				if (languagesDataSet.DefaultLanguage.ToXml() == appliedLanguageKey)
				{
					toolStripMenuItem.Checked = true;
				}
				
				toolStripMenuItems.Add(toolStripMenuItem);
			}

			if (languagesDataSet.DefaultLanguage != null && languagesDataSet.CustomLanguages.Count > 0)
			{
				var toolStripSeparator = GetSeparator();

				toolStripMenuItems.Add(toolStripSeparator);
			}

			foreach (var lang in languagesDataSet.CustomLanguages)
			{
				var toolStripMenuItem = GetMenuItem(lang, lang.ToString(), Form1.GetCultureFlag(lang.CultureInfo));

				// Mark as checked the applied language
				if (lang.ToXml() == appliedLanguageKey)
				{
					toolStripMenuItem.Checked = true;
				}
				
				toolStripMenuItems.Add(toolStripMenuItem);
			}

			return toolStripMenuItems.ToArray();
		}

		internal ToolStripItem[] GetAddMenuEntries(LanguagesDataSet languagesDataSet,
			ToolStripItemClickedEventHandler getMoreToolStripItemClickedEnventHandler)
		{
			var toolStripMenuItems = new List<ToolStripItem>();
						
			var activeLcids = new List<int>();

			if (languagesDataSet.DefaultLanguage != null)
			{
				activeLcids.Add(languagesDataSet.DefaultLanguage.CultureInfo.LCID);
			}

			foreach (var lang in languagesDataSet.CustomLanguages)
			{
				activeLcids.Add(lang.CultureInfo.LCID);
			}

			// The parent of a specific culture is its neutral culture, so these are neutral LCIDs
			// matching what the data set stores for added languages.
			var en = new CultureInfo("en-US").Parent.LCID;
			var fr = new CultureInfo("fr-FR").Parent.LCID;
			var de = new CultureInfo("de-DE").Parent.LCID;
			var it = new CultureInfo("it-IT").Parent.LCID;
			var nl = new CultureInfo("nl-NL").Parent.LCID;
			var ru = new CultureInfo("ru-RU").Parent.LCID;

			// The order of this array is the order of the common entries in the menu.
			var lcids = new int[] { en, fr, de, it, nl, ru };

			var addSeparator = false;

			foreach (var lcid in lcids)
			{
				if (!activeLcids.Contains(lcid))
				{
					var language = new AvailableLanguage(false, lcid);

					var toolStripMenuItem = GetMenuItem(language, language.ToString(), Form1.GetCultureFlag(language.CultureInfo));

					toolStripMenuItems.Add(toolStripMenuItem);

					addSeparator = true;
				}
			}

			// The separator is added only if at least one common language is still available, so
			// the More item never sits under a trailing separator of its own.
			if (addSeparator)
			{
				toolStripMenuItems.Add(GetSeparator());
			}

			// Kept in a property so the caller can reach the More submenu after the menu is built.
			MoreToolStripMenuItem = GetMoreMenuItem(languagesDataSet, getMoreToolStripItemClickedEnventHandler);

			toolStripMenuItems.Add(MoreToolStripMenuItem);

			return toolStripMenuItems.ToArray();
		}

		internal ToolStripItem[] GetDefaultMenuEntries(LanguagesDataSet languagesDataSet)
		{
			var toolStripMenuItems = new List<ToolStripItem>();

			// Cancel defaut language if any
			if (languagesDataSet.DefaultLanguage != null)
			{
				var text = Thread.CurrentThread.CurrentUICulture.Name.StartsWith("it") ? "Rimuovi lingua predefinita" : "Remove Default Language";

				// Null Tag again marks a command, here removal of the default language.
				var toolStripMenuItem = GetMenuItem(null, text, null);

				toolStripMenuItems.Add(toolStripMenuItem);

				toolStripMenuItems.Add(GetSeparator());
			}

			if (languagesDataSet.DefaultLanguage != null)
			{
				var toolStripMenuItem = GetMenuItem(languagesDataSet.DefaultLanguage, languagesDataSet.DefaultLanguage.ToString(), Form1.GetCultureFlag(languagesDataSet.DefaultLanguage.CultureInfo));

				// The current default is the only checked item, so picking a custom language
				// signals a change of default.
				toolStripMenuItem.Checked = true;

				toolStripMenuItems.Add(toolStripMenuItem);
			}

			foreach (var lang in languagesDataSet.CustomLanguages)
			{
				var toolStripMenuItem = GetMenuItem(lang, lang.ToString(), Form1.GetCultureFlag(lang.CultureInfo));

				toolStripMenuItem.Checked = false;

				toolStripMenuItems.Add(toolStripMenuItem);
			}

			return toolStripMenuItems.ToArray();
		}

		internal ToolStripItem[] GetCancelMenuEntries(LanguagesDataSet languagesDataSet)
		{
			var toolStripMenuItems = new List<ToolStripItem>();

			if (languagesDataSet.CustomLanguages.Count > 0)
			{
				for (var i = 0; i < languagesDataSet.CustomLanguages.Count; i++)
				{
					var toolStripMenuItem = GetMenuItem(languagesDataSet.CustomLanguages.ElementAt(i), 
						languagesDataSet.CustomLanguages.ElementAt(i).ToString(), 
						Form1.GetCultureFlag(languagesDataSet.CustomLanguages.ElementAt(i).CultureInfo));

					toolStripMenuItems.Add(toolStripMenuItem);
				}
			}

			if (languagesDataSet.DefaultLanguage != null)
			{
				var toolStripMenuItem = GetMenuItem(languagesDataSet.DefaultLanguage, 
					languagesDataSet.DefaultLanguage.ToString(), 
					Form1.GetCultureFlag(languagesDataSet.DefaultLanguage.CultureInfo));

				// Inserted at index 0 after the loop so the default language always leads the
				// removal list, ahead of the custom languages.
				toolStripMenuItems.Insert(0, toolStripMenuItem);
			}

			return toolStripMenuItems.ToArray();
		}

		#endregion
	}
}
