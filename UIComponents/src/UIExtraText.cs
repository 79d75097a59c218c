/*
 * Holds the extra text of a button command or of one feedback state and exposes it to the
 * translator through ITranslatableComponent. Index is -1 for a button parent and the state index
 * for a feedback parent; ResolveState maps it to the state object. Setting ExtraText stores the
 * text locally and writes it through to the parent: either the state's text attribute in the
 * FeedbackStates XML or the button's extra_label. Init must run before GetInvariantTypeLabel,
 * which reads the XML child that Init finds or creates. Translation calls go straight to
 * GenericComponent.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using UIComponents.Resources;

using Utils;


namespace UIComponents
{
	public class UIExtraText : GenericComponent, ITranslatableComponent
	{
		// ITranslatableComponent members Start........................................
		internal XmlNode _componentXmlNode;
		private string _translation;

		public d_setObjProperty _d_setObjProperty;

		public UIflashObj Parent { get; set; }

		// resolves and returns State at respective index
		private UIGenericFeedbackState ResolveState()
		{
			// Gives null when the parent is not a feedback widget, has no state list, or has no
			// state whose index equals Index; for example, Index 2 with states indexed 0 and 1
			// gives null.
			var parentAsFeedback = Parent as UIGenericFeedback;
			if (parentAsFeedback == null) { return null; }
			var states = parentAsFeedback.states;
			if (states == null) { return null; }
			return states.FirstOrDefault(s => s.index == Index);
		}

		private string _workingAreaLabel;
		public string WorkingAreaLabel
		{
			get => _workingAreaLabel;
			set
			{
				// For a button the label is forwarded to the parent and also kept here; the getter
				// returns only what this branch stored.
				if (Parent is UIGenericButton)
				{
					(Parent as UIGenericButton).ExtraTextWorkingAreaLabel = value;
					_workingAreaLabel = value;
					return;
				}

				// For a feedback state the value becomes the extra text only while the parent
				// shows this state; otherwise the assignment is dropped.
				if (Index > -1 && (Parent as UIGenericFeedback).visu_state?.ExtraText == this)
				{
					ExtraText = value;
				}
			}
		}

		// returns state xml node and its variables
		private XmlNode GetCurrentStateXmlNode(out XmlNode stateNode, out XmlAttribute textAttribute)
		{
			// Works on a deep copy, so changes to the returned node leave the parent's XML
			// untouched.
			XmlNode parentNode = ((UIGenericFeedback)Parent).my_node.CloneNode(true);
			var xmlElement = parentNode["FeedbackStates"];
			// An Index at or beyond the number of state nodes yields null in all three outputs.
			if (xmlElement.ChildNodes.Count > Index)
			{
				textAttribute = xmlElement.ChildNodes[Index].Attributes["text"];
				stateNode = xmlElement.ChildNodes[Index];
				return parentNode;
			}

			textAttribute = null;
			stateNode = null;
			return null;
		}

		// hiding translation and making readonly in propertiesView
		[Browsable(false)]
		[PropertyOrder(100)]
		[ReadOnly(true)]
		public string Translation
		{
			get => _translation;
			set
			{
				_translation = value;
			}
		}

		// ITranslatableComponent members End........................................

		public string ExtraText
		{
			get => ExtraTextField;
			set
			{
				ExtraTextField = value;

				if (Parent is UIGenericFeedback)
				{
					UIGenericFeedback parent = Parent as UIGenericFeedback;
					UIGenericFeedbackState resolved = ResolveState();
					if (resolved != null)
					{
						// The list position of the matched state picks the XML child, and it can
						// differ from Index when state indices are not contiguous.
						int index = parent.states.IndexOf(resolved);
						var nxmlNode = parent.my_node["FeedbackStates"].ChildNodes[index];
						// Creates the text attribute on first write so the assignment below can
						// set it.
						if (nxmlNode.Attributes["text"] == null)
						{
							XmlAttribute textAttribute = nxmlNode.OwnerDocument.CreateAttribute("text");
							nxmlNode.Attributes.Append(textAttribute);
						}

						nxmlNode.Attributes["text"].Value = value;

						if (parent.states.IndexOf(parent.visu_state) > -1)
						{
							// force update
							parent.states = parent.states;
							if (parent.visu_state == resolved)
							{
								// Reassigning visu_state likewise refreshes the shown text when
								// this state is the visible one.
								parent.visu_state = resolved;
							}
						}
					}
				}
				else if (Parent is UIGenericButton)
				{
					(Parent as UIGenericButton).extra_label = value;
				}
			}
		}

		private readonly ResourceManager ResourceManager = new ResourceManager(typeof(UIComponents.Resources.UIExtraText));

		// index of extratext -1 for button
		public int Index = -1;
		// EXTRATEXT
		public string ExtraTextField;

		public UIExtraText(UIGenericButton parent, string extraText, d_setObjProperty d_setObjProperty)
		{
			Parent = parent;
			ExtraTextField = extraText;
			_d_setObjProperty = d_setObjProperty;
		}

		public UIExtraText(UIGenericFeedback parent, string extraText, int index, d_setObjProperty d_setObjProperty)
		{
			Parent = parent;
			ExtraTextField = extraText;
			Index = index;
			_d_setObjProperty = d_setObjProperty;
		}

		public void Init(ref XmlNode XmlCfg)
		{
			string xmlLabel = ResourceManager.GetString("DefaultXmlLabel");

			bool hasNodeAlready = false;

			foreach (XmlNode xmlNode in XmlCfg.ChildNodes)
			{
				// Takes the first child whose name matches the resource label; otherwise a new
				// element is appended, so repeated calls add no duplicates.
				if (xmlNode.Name == xmlLabel)
				{
					_componentXmlNode = xmlNode;
					hasNodeAlready = true;
					break;
				}
			}

			if (!hasNodeAlready)
			{
				_componentXmlNode = XmlCfg.OwnerDocument.CreateElement(xmlLabel);
				XmlCfg.AppendChild(_componentXmlNode);
			}
		}

		// returns treenode for tranlator with text depending on Parent (Command or State)
		public TreeNode GetTranslatorTreeNode()
		{
			string resourceLabel = string.Empty;

			if (Parent is UIGenericButton)
			{
				resourceLabel = ResourceManager.GetString("DefaultCommandLabel", Thread.CurrentThread.CurrentUICulture);
			}
			else
			{
				resourceLabel = ResourceManager.GetString("DefaultStateLabel", Thread.CurrentThread.CurrentUICulture);
			}

			// The parent's tree image serves as both the normal and the selected icon, and Tag
			// links the node back to this component.
			return new TreeNode(resourceLabel + " - " + ExtraText, Parent.tr_node.ImageIndex, Parent.tr_node.ImageIndex)
			{
				Tag = this
			};
		}

		public string GetInvariantTypeLabel()
		{
			return this._componentXmlNode.Name;
		}

		public string GetName()
		{
			string extraText = string.Empty;
			if (Parent is UIGenericButton)
			{
				extraText = (Parent as UIGenericButton).extra_label;
			}
			else
			{
				// For a feedback parent the resolved state's text is used, or empty when no state
				// resolves.
				extraText = ResolveState()?.text;
			}

			extraText = extraText ?? string.Empty;

			return extraText;
		}

		public bool TryGetExtraTextInstance(out ITranslatableComponent iTranslatableComponent)
		{
			iTranslatableComponent = this;
			return true;
		}

		public string GetExtraText()
		{
			return ExtraTextField;
		}

		// returns Command or State (based on Parent type)
		public string GetTypeLabel()
		{
			if (Parent is UIGenericButton)
			{
				return ResourceManager.GetString("DefaultCommandLabel", Thread.CurrentThread.CurrentUICulture);
			}
			return ResourceManager.GetString("DefaultStateLabel", Thread.CurrentThread.CurrentUICulture);
		}

		// sets the translation key as the command or state text
		public void SetTranslatorKey(bool clearCurrentWorkingAreaLabel, string name)
		{
			// The flags are raised before ExtraText is set, so the parent sees them during the
			// rename, and they are cleared right after.
			if (Parent is UIGenericButton)
			{
				(Parent as UIGenericButton).UpdateWorkingAreaLabel_TranslatorFlag = clearCurrentWorkingAreaLabel;
				(Parent as UIGenericButton).ForceRename_TranslatorFlag = true;
				ExtraText = name;
				(Parent as UIGenericButton).UpdateWorkingAreaLabel_TranslatorFlag = false;
				(Parent as UIGenericButton).ForceRename_TranslatorFlag = false;
			}
			else
			{
				UIGenericFeedbackState currentState = ResolveState();
				(Parent as UIGenericFeedback).UpdateWorkingAreaLabel_TranslatorFlag = clearCurrentWorkingAreaLabel;
				currentState.ForceRename_TranslatorFlag = true;
				// The state's own text is set before ExtraText writes the XML attribute and
				// refreshes the display.
				currentState.text = name;
				ExtraText = name;
				(Parent as UIGenericFeedback).UpdateWorkingAreaLabel_TranslatorFlag = false;
				currentState.ForceRename_TranslatorFlag = false;
			}
		}

		internal bool HasTranslations => base.HasTranslations;

		// returns parents tv
		public TreeView GetSourceTreeView()
		{
			return Parent.tr_node?.TreeView;
		}

		public override string ToString()
		{
			return ExtraText ?? string.Empty;
		}

		// overriding explicit interface methods
		bool ITranslatableComponent.TryGetComponentTranslation(string languageKey, out string translatedValue) => base.TryGetComponentTranslation(languageKey, out translatedValue);
		/// <summary>
		/// These explicit members forward to GenericComponent, so the interface uses the base
		/// translation storage.
		/// </summary>
		bool ITranslatableComponent.TryGetAllComponentTranslations(out Dictionary<string, string> genericComponentTranslations) => base.TryGetAllComponentTranslations(out genericComponentTranslations);
		void ITranslatableComponent.SetComponentTranslation(string languageKey, string translatedValue) => base.SetComponentTranslation(languageKey, translatedValue);
		void ITranslatableComponent.ClearTranslations() => base.ClearTranslations();
	}
}
