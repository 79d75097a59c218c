/*
 * Describes a command that an object can publish, keeps such descriptions in global dictionaries
 * keyed by owner id and command code, and provides a modal editor for picking one. The nested
 * editor works for both a property grid and a DataGridView. It loads the current command and its
 * parameter string into MyCommandParamEditorForm, and on OK writes the chosen command and
 * parameters back by reflection. The write goes to every selected object. The parameter string
 * lives in a sibling property whose name is derived from the edited property's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;
using LordaLix;

namespace commComponents
{
	public class GenericCommandDesc
	{
		public class GenericCommandEditor : UITypeEditor
		{
			private WaitDialog waitDialog;

			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// The wait dialog is shown before any loading starts and is handed to the form by
				// reference; it is closed only once the form has been loaded and is about to be
				// shown modally.
				waitDialog = new WaitDialog();
				waitDialog.Show();
				MyCommandParamEditorForm myCommandParamEditorForm = new MyCommandParamEditorForm(ref waitDialog);
				myCommandParamEditorForm.SetObjType(typeof(GenericCommandDesc));
				myCommandParamEditorForm.SetObjParent(context.Instance);
				object parentObject = null;
				string text = "cmd_params";
				PropertyGrid propertyGrid = null;
				object selectedObject;
				object[] selectedObjects;
				bool isTypeBeingEdited;
				// A property-grid host is recognised by the provider's ToString text, and the grid
				// itself is then read through the non-public OwnerGrid property. Any other
				// provider is treated as a ServiceProvider backed by a DataGridView.
				if (provider.ToString().Contains("System.Windows.Forms.PropertyGridInternal.PropertyDescriptorGridEntry"))
				{
					propertyGrid = (PropertyGrid)provider.GetType().GetProperty("OwnerGrid", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(provider, null);
					selectedObject = propertyGrid.SelectedObject;
					selectedObjects = propertyGrid.SelectedObjects;
					isTypeBeingEdited = true;
				}
				else
				{
					// With no selected cell there is nothing to edit, so the old value is returned
					// unchanged. Otherwise the edited object is the Tag of the first selected
					// cell's row.
					if ((provider as ServiceProvider).DataGridView.SelectedCells.Count == 0)
					{
						return value;
					}
					selectedObject = (provider as ServiceProvider).DataGridView.SelectedCells[0].OwningRow.Tag;
					selectedObjects = new object[1] { selectedObject };
					isTypeBeingEdited = false;
				}
				object obj;
				Type type;
				PropertyDescriptor pd;
				// With one object selected, the descriptor's own instance is edited. With several,
				// the property lookup uses the grid's SelectedObject type, and that type is
				// applied to every selected object.
				if (selectedObjects.Length < 2)
				{
					obj = context.Instance;
					type = context.Instance.GetType();
					pd = context.PropertyDescriptor;
				}
				else
				{
					obj = selectedObject;
					type = selectedObject.GetType();
					pd = context.PropertyDescriptor;
				}
				// If the type has no public property with the descriptor's name, nothing is
				// preloaded and nothing is written back on OK.
				PropertyInfo property = type.GetProperty(pd.Name);
				if (selectedObjects.Length < 2)
				{
					// The form title comes from a "_name" field on the base type, or else from the
					// "_name" field of the object held in "_parent".
					if (type.BaseType.GetMember("_name").Length != 0)
					{
						FieldInfo fieldInfo = (FieldInfo)type.BaseType.GetMember("_name").GetValue(0);
						myCommandParamEditorForm.Text = (string)fieldInfo.GetValue(obj);
					}
					else if (type.GetMember("_parent").Length != 0)
					{
						parentObject = ((FieldInfo)type.GetMember("_parent").GetValue(0)).GetValue(obj);
						if (parentObject.GetType().GetMember("_name").Length != 0)
						{
							FieldInfo fieldInfo2 = (FieldInfo)parentObject.GetType().GetMember("_name").GetValue(0);
							myCommandParamEditorForm.Text = (string)fieldInfo2.GetValue(parentObject);
						}
					}
					if (property != null)
					{
						GenericCommandDesc val = (GenericCommandDesc)property.GetValue(obj, null);
						myCommandParamEditorForm.SetItemsInList(val);
						// Starting loadThread and then joining it makes the loading synchronous,
						// so the list is filled before the parameters are set.
						myCommandParamEditorForm.loadThread.Start();
						myCommandParamEditorForm.loadThread.Join();
						// The parameters property takes everything up to the last underscore plus
						// "parameters", so "on_command" becomes "on_parameters". A name with no
						// underscore, or with one only at index 0, falls back to "cmd_params".
						if (pd.Name.LastIndexOf("_") > 0)
						{
							text = pd.Name.Substring(0, pd.Name.LastIndexOf("_") + 1) + "parameters";
							PropertyInfo property2 = type.GetProperty(text);
							if (property2 != null)
							{
								myCommandParamEditorForm.SetParametersValue((string)property2.GetValue(obj, null));
							}
						}
						else
						{
							text = "cmd_params";
							PropertyInfo property3 = type.GetProperty("cmd_params");
							if (property3 != null)
							{
								myCommandParamEditorForm.SetParametersValue((string)property3.GetValue(obj, null));
							}
						}
					}
				}
				else
				{
					myCommandParamEditorForm.Text = "[Multiple objects selected]";
					if (pd.Name.LastIndexOf("_") > 0)
					{
						text = pd.Name.Substring(0, pd.Name.LastIndexOf("_") + 1) + "parameters";
					}
					// Across a multi-selection, the command is preloaded only if every object
					// holds the same instance, compared by reference. The parameters are preloaded
					// only if, in addition, all the parameter strings are equal.
					GenericCommandDesc genericCommandDesc = null;
					string text2 = null;
					bool flag = true;
					object[] array = selectedObjects;
					foreach (object obj2 in array)
					{
						GenericCommandDesc genericCommandDesc2 = (GenericCommandDesc)obj2.GetType().GetProperty(context.PropertyDescriptor.Name).GetValue(obj2, null);
						string associatedParameters = GetAssociatedParameters(context, type, pd, obj2);
						if (genericCommandDesc == null)
						{
							genericCommandDesc = genericCommandDesc2;
							text2 = associatedParameters;
						}
						else
						{
							// One differing command ends the scan and disables both preloads,
							// while a differing parameter string disables only the parameter
							// preload.
							if (genericCommandDesc != genericCommandDesc2)
							{
								genericCommandDesc = null;
								flag = false;
								break;
							}
							if (associatedParameters != text2)
							{
								flag = false;
							}
						}
					}
					if (genericCommandDesc != null)
					{
						myCommandParamEditorForm.SetItemsInList(genericCommandDesc);
						myCommandParamEditorForm.loadThread.Start();
						myCommandParamEditorForm.loadThread.Join();
					}
					if (flag)
					{
						myCommandParamEditorForm.SetParametersValue(text2);
					}
				}
				myCommandParamEditorForm.StartPosition = FormStartPosition.CenterScreen;
				myCommandParamEditorForm.Visible = false;
				myCommandParamEditorForm.Show();
				myCommandParamEditorForm.Visible = false;
				waitDialog.Close();
				myCommandParamEditorForm.Focus();
				// The dialog is owned by commonDefs.main_form, and nothing is written unless it
				// returns OK.
				if (myCommandParamEditorForm.ShowDialog(commonDefs.main_form) == DialogResult.OK)
				{
					object[] array2 = selectedObjects;
					foreach (object obj3 in array2)
					{
						obj = obj3;
						if (property != null)
						{
							// When a command is chosen, it and param_res are written together.
							// Choosing none clears both the command property and the parameters
							// property on each object.
							if (myCommandParamEditorForm.my_sel_item != null)
							{
								property.SetValue(obj, myCommandParamEditorForm.my_sel_item, null);
								PropertyInfo property4 = type.GetProperty(text);
								if (property4 != null)
								{
									property4.SetValue(obj, myCommandParamEditorForm.param_res, null);
								}
							}
							else
							{
								property.SetValue(obj, null, null);
								PropertyInfo property5 = type.GetProperty(text);
								if (property5 != null)
								{
									property5.SetValue(obj, null, null);
								}
							}
						}
					}
				}
				// On the property-grid path the objects were already updated by reflection, so the
				// original value is returned and the grid is redrawn. MyPropertyGrid rebuilds its
				// items; otherwise the global refresh delegate runs when no grid is known. The
				// DataGridView path instead returns the chosen command as the new cell value.
				if (isTypeBeingEdited)
				{
					if (propertyGrid is MyPropertyGrid myPropertyGrid)
					{
						myPropertyGrid.RebuildItems();
					}
					else if (propertyGrid != null)
					{
						propertyGrid.Refresh();
					}
					else
					{
						commonDefs.RefreshDelegate?.Invoke();
					}
					return value;
				}
				return myCommandParamEditorForm.my_sel_item;
			}

			/// <summary>
			/// Returns the parameter string used for comparing a multi-selection, or an empty
			/// string when the type has no matching parameters property. It follows the same naming
			/// rule as EditValue.
			/// </summary>
			private static string GetAssociatedParameters(ITypeDescriptorContext context, Type obj_type, PropertyDescriptor obj_pd, object obj_sel)
			{
				string text = string.Empty;
				if (context.PropertyDescriptor.Name.LastIndexOf("_") > 0)
				{
					string name = obj_pd.Name.Substring(0, obj_pd.Name.LastIndexOf("_") + 1) + "parameters";
					PropertyInfo property = obj_type.GetProperty(name);
					if (property != null)
					{
						text = (string)property.GetValue(obj_sel, null);
					}
				}
				else
				{
					PropertyInfo property2 = obj_type.GetProperty("cmd_params");
					if (property2 != null)
					{
						text = (string)property2.GetValue(obj_sel, null);
					}
				}
				return text;
			}

			/// <summary>
			/// Unlike GetAssociatedParameters, this also hands back the parameters PropertyInfo. It
			/// reports true only when the value is not null, empty or whitespace.
			/// </summary>
			public static bool TryGetAssociatedParameters(PropertyInfo propertyInfo, object instanceObject, out string associatedParametersValue, out PropertyInfo parametersPropertyInfo)
			{
				associatedParametersValue = string.Empty;
				parametersPropertyInfo = null;
				Type type = instanceObject?.GetType();
				if (propertyInfo.Name.LastIndexOf("_") > 0)
				{
					string name = propertyInfo.Name.Substring(0, propertyInfo.Name.LastIndexOf("_") + 1) + "parameters";
					parametersPropertyInfo = type.GetProperty(name);
					if (parametersPropertyInfo != null)
					{
						associatedParametersValue = (string)parametersPropertyInfo.GetValue(instanceObject, null);
					}
				}
				else
				{
					parametersPropertyInfo = type.GetProperty("cmd_params");
					if (parametersPropertyInfo != null)
					{
						associatedParametersValue = (string)parametersPropertyInfo.GetValue(instanceObject, null);
					}
				}
				return !string.IsNullOrWhiteSpace(associatedParametersValue);
			}
		}

		public object parent;

		public object base_object;

		public string base_object_name;

		/// <summary>
		/// Key into commonDefs.commandDescs, built by generateID from the owner's name and index.
		/// </summary>
		public string id;

		public string _name;

		public string _description;

		public int num_parametri;

		public List<GenericCommandParam> _param_description;

		public int command_code;

		public int group;

		public int priority;

		public int order;

		public string group_name;

		public string obj_description;

		/// <summary>
		/// Codes of the scenery commands (sysComponents' SysScenery): 1011 and 1016/1017 are the old and new
		/// push/stop codes the components migrate between; the scenery's own codes follow.
		/// </summary>
		public enum CommandCodes { PushScenery = 1011, ParamPushScenery = 1016, ParamInterruptScenery = 1017, RecallScenery, InterruptScenery }

		/// <summary>Group a command is published under (SysScenery's commands form one group); the access control passes
		/// NORMAL or SYSTEM_COMMAND, with a direction and a destination, in the group/priority/order slots.</summary>
		public enum CommandType { CommandGroup, NORMAL = 0, SYSTEM_COMMAND }

		public enum CommandDirection { FROM_WEB }

		public enum MessageDestinationAllowed { BOTH }

		public GenericCommandDesc()
		{
		}

		/// <summary>
		/// m_param_desc and m_param_key are parallel arrays, and each description is paired with
		/// the key at the same index. A null description array leaves _param_description null.
		/// CategoryCode starts at -1, meaning no category.
		/// </summary>
		public GenericCommandDesc(string m_name, string m_desc, int m_param, string[] m_param_desc, string[] m_param_key, string parent_name, int parent_index, object m_parent, int m_command_code, int m_group = 0, int m_priority = 0, int m_order = 0, object m_base_object = null, string m_base_object_name = null, string m_group_name = null, string m_obj_description = null)
		{

			_name = m_name;
			_description = m_desc;
			num_parametri = m_param;
			base_object = m_base_object;
			base_object_name = m_base_object_name;
			if (m_param_desc != null)
			{
				_param_description = new List<GenericCommandParam>();
				for (int i = 0; i < m_param_desc.Length; i++)
				{
					GenericCommandParam item = new GenericCommandParam(m_param_desc[i], m_param_key[i]);
					_param_description.Add(item);
				}
			}
			id = generateID(parent_name, parent_index);
			parent = m_parent;
			command_code = m_command_code;
			group = m_group;
			group_name = m_group_name;
			priority = m_priority;
			order = m_order;
			obj_description = m_obj_description;
			CategoryCode = -1;
		}

		/// <summary>
		/// The given parameters are copied into a new list, so replacing entries in the caller's
		/// array later does not change this command. The parameter objects themselves are still
		/// shared.
		/// </summary>
		public GenericCommandDesc(string m_name, string m_desc, int m_param, GenericCommandParam[] m_param_desc, string parent_name, int parent_index, object m_parent, int m_command_code, int m_group = 0, int m_priority = 0, int m_order = 0, object m_base_object = null, string m_base_object_name = null, string m_group_name = null, string m_obj_description = null)
		{

			_name = m_name;
			_description = m_desc;
			num_parametri = m_param;
			base_object = m_base_object;
			base_object_name = m_base_object_name;
			if (m_param_desc != null)
			{
				_param_description = new List<GenericCommandParam>(m_param_desc);
			}
			id = generateID(parent_name, parent_index);
			parent = m_parent;
			command_code = m_command_code;
			group = m_group;
			group_name = m_group_name;
			priority = m_priority;
			order = m_order;
			obj_description = m_obj_description;
			CategoryCode = -1;
		}

		/// <summary>
		/// MemberwiseClone copies field references, so the copy shares its parameter list, parent
		/// and base object with the original.
		/// </summary>
		public GenericCommandDesc ShallowCopy()
		{
			return (GenericCommandDesc)MemberwiseClone();
		}

		/// <summary>
		/// Storage is two-level, id then command code; registering the same id and code again
		/// replaces the earlier description. When multisite is enabled, only the multisite
		/// dictionary is filled.
		/// </summary>
		public void addCommandToSystem()
		{
			if (commonDefs.multisiteEnabled)
			{
				addCommandToMultisite();
				return;
			}
			if (commonDefs.commandDescs.TryGetValue(id, out var value))
			{
				value[command_code] = this;
				return;
			}
			value = new Dictionary<int, GenericCommandDesc>
			{
				[command_code] = this
			};
			commonDefs.commandDescs[id] = value;
		}

		public void addCommandToMultisite()
		{
			if (commonDefs.commandDescsMultiSite.TryGetValue(id, out var value))
			{
				value[command_code] = this;
				return;
			}
			value = new Dictionary<int, GenericCommandDesc>
			{
				[command_code] = this
			};
			commonDefs.commandDescsMultiSite[id] = value;
		}

		/// <summary>
		/// An exact id and code match wins. Otherwise, for "Lamp||3", the first part becomes
		/// "Lamp@0", and any key starting with it whose last "|" segment is "3" is accepted, such
		/// as "Lamp@0||3". Any exception yields null.
		/// </summary>
		public static GenericCommandDesc getCommandFromSystem(string id, int code)
		{
			try
			{
				if (id != null)
				{
					if (commonDefs.commandDescs.TryGetValue(id, out var value) && value.TryGetValue(code, out var value2))
					{
						return value2;
					}
					string[] array = id.Split(new string[1] { "||" }, StringSplitOptions.None);
					if (array.Length > 1)
					{
						if (!array[0].EndsWith("@0"))
						{
							array[0] += "@0";
						}
						id = string.Join("||", array);
						foreach (KeyValuePair<string, Dictionary<int, GenericCommandDesc>> item in commonDefs.commandDescs.Where((KeyValuePair<string, Dictionary<int, GenericCommandDesc>> cmd) => cmd.Key.StartsWith(array[0])))
						{
							string[] array2 = item.Key.Split(new string[1] { "|" }, StringSplitOptions.None);
							if (!(array2[array2.Length - 1] != array[array.Length - 1]) && item.Value.ContainsKey(code) && item.Value.TryGetValue(code, out var value3))
							{
								return value3;
							}
						}
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// For example, "Lamp" and 3 give "Lamp||3".
		/// </summary>
		public static string generateID(string parent_name, int parent_index)
		{
			return parent_name + "||" + parent_index;
		}

		/// <summary>
		/// The string is round-tripped through UTF-8 bytes. Well-formed text comes back unchanged,
		/// while unpaired surrogates come back as replacement characters.
		/// </summary>
		public static string encodeParametersString(string parameters)
		{
			return System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(parameters));
		}

		[Browsable(true)]
		[PropertyOrder(10)]
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[Browsable(true)]
		[PropertyOrder(20)]
		public string description
		{
			get
			{
				return _description;
			}
			set
			{
			}
		}

		[Browsable(true)]
		[PropertyOrder(20)]
		public List<GenericCommandParam> param_description
		{
			get
			{
				return _param_description;
			}
			set
			{
			}
		}

		public int CategoryCode { get; private set; }

		public string Category { get; private set; }

		/// <summary>
		/// True only when a non-blank category name has been set together with a code of 0 or more.
		/// </summary>
		public bool HasCategory
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(Category))
				{
					return CategoryCode > -1;
				}
				return false;
			}
		}

		public void SetCategory(int categoryCode, string category)
		{
			CategoryCode = categoryCode;
			Category = category;
		}

		/// <summary>
		/// Shows "base-description" when a base object name is set, and the description alone
		/// otherwise.
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(base_object_name))
			{
				return base_object_name + "-" + _description;
			}
			return _description;
		}
	}
}
