/*
 * Converts notification settings stored as a four-element bool array to and from comma-separated
 * localized event labels. Index 0 is Triggered, 1 is TriggeredAcknowledge, 2 is Released and 3 is
 * ReleasedAcknowledge. NotifyTypesCheckedListBoxUITypeEditor edits the same array as a drop-down
 * of check boxes, labelled from the SysLogEventType enum in declaration order. A box's position in
 * the list is the array index it writes back to.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Utils;
using commComponents;
using sysComponents.Resources;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Windows.Forms.Design;
using commComponents.CustomAttributes;

namespace sysComponents
{
	public class SysLogEventNotifyType : TypeConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new bool[4] { true, true, true, true });
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			else
			{
				return base.CanConvertTo(context, destinationType);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context,	CultureInfo culture, object value, Type destinationType)
		{
			// A null value shows as an empty string.
			if (value != null)
			{
				if (destinationType == typeof(string))
				{
					try
					{
						if (value is bool[])
						{
							bool[] notifyValues = (bool[])value;
							List<string> convertedValues = new List<string>();

							// Build a string from the values
							for (int i = 0; i < notifyValues.Length; i++)
							{
								if (notifyValues [i])
								{
									// Add the text for the current value, by checking the index of the boolean values array
									switch (i)
									{
									case 0:
										convertedValues.Add (sysComponents.Resources.SysLogEventType.t_Triggered);
										break;
									case 1:
										convertedValues.Add (sysComponents.Resources.SysLogEventType.t_TriggeredAcknowledge);
										break;
									case 2:
										convertedValues.Add (sysComponents.Resources.SysLogEventType.t_Released);
										break;
									case 3:
										convertedValues.Add (sysComponents.Resources.SysLogEventType.t_ReleasedAcknowledge);
										break;
									default:
										break;
									}
								}
							}

							// An array with no true entries gives an empty string.
							return String.Join(", ", convertedValues);
						}
						else
						{
							return base.ConvertTo(context, culture, value, destinationType);
						}
					}
					catch
					{
						return base.ConvertTo(context, culture, value, destinationType);
					}
				}
				else
				{
					return base.ConvertTo(context, culture, value, destinationType);
				}
			}
			else
			{
				return string.Empty;
			}
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				return true;
			}
			else
			{
				return base.CanConvertFrom(context, sourceType);
			}
		}

		public override object ConvertFrom(ITypeDescriptorContext context,	CultureInfo culture, object value)
		{
			if (value != null)
			{
				if (value is String)
				{
					try
					{
						bool[] notifyValues = new bool[4] { false, false, false, false };

						// Prepare flags to be set
						bool set_Trig_flag = false;
						bool set_TrigAck_flag = false;
						bool set_Rel_flag = false;

						// Split the string by comma
						if (value.ToString().Length > 0)
						{
							char[] delimiters = new char[] {','};
							// Splitting drops empty pieces and trims the rest, so " a , ,b"
							// becomes ["a","b"].
							string [] elements = Array.ConvertAll(value.ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries), p => p.Trim());
							for(int j = 0; j <= elements.Length-1; j++)
							{
								bool exp = true;
								// Labels are matched case-insensitively against the current
								// localized resources. Text that matches no label is skipped
								// without error.
								if ( 	string.Equals(elements[j], sysComponents.Resources.SysLogEventType.t_Triggered, StringComparison.OrdinalIgnoreCase 	))
								{
									if (!set_Trig_flag)
									{
										notifyValues [0]= true;
										set_Trig_flag = true;
									}
									else
									{
										exp = false;
									}
								}
								else if(string.Equals(elements[j], sysComponents.Resources.SysLogEventType.t_TriggeredAcknowledge, StringComparison.OrdinalIgnoreCase	))
								{
									if (!set_TrigAck_flag )
									{
										notifyValues [1] = true;
										set_TrigAck_flag = true;
									}
									else
									{
										exp = false;
									}
								}
								else if(string.Equals(elements[j], sysComponents.Resources.SysLogEventType.t_Released, StringComparison.OrdinalIgnoreCase	))
								{
									if (!set_Rel_flag)
									{
										notifyValues [2] = true;
										set_Rel_flag = true;
									}
									else
									{
										exp = false;
									}
								}
								else if(string.Equals(elements[j], sysComponents.Resources.SysLogEventType.t_ReleasedAcknowledge, StringComparison.OrdinalIgnoreCase	))
								{	
							 		//mutual exclusive flags below
									if (!set_Rel_flag)
									{
										notifyValues [3] = true;
										set_Rel_flag = true;
									}
									else
									{
										exp = false;
									}
								}

								// A repeated label, such as "Triggered, Triggered", or the
								// Released conflict stops parsing. The base converter then rejects
								// the string, and the catch below turns that into
								// ArgumentException.
								if (!exp)
								{
									return base.ConvertFrom(context, culture, value);
								}
							}

							return notifyValues;
						}
					}
					catch
					{
						throw new System.ArgumentException("Can not convert '" + (String)value + "' to type Boolean");
					}

					// Only an empty string reaches this line, and it is handed to the base
					// converter outside the try block.
					return base.ConvertFrom(context, culture, value);
				}
				else
				{
					return base.ConvertFrom(context, culture, value);
				}
			}
			else
			{
				// A null value becomes a zero-length array, not the four-element form.
				return new bool[] {};
			}
		}
	}

	public sealed class NotifyTypesCheckedListBoxUITypeEditor : UITypeEditor
	{

		/// <summary>
		/// Each label's resource key is "t_" plus the enum member name, looked up in the current UI
		/// culture. If the resource is missing or empty, the member name is used.
		/// </summary>
		private static List<string> GetLabels()
		{
			List<string> labels = new List<string>();
			var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			foreach (SysLogEventType val in Enum.GetValues(typeof(SysLogEventType)))
			{
				var s = sysComponents.Resources.SysLogEventType.ResourceManager.GetString("t_" + val.ToString(), culture);
				labels.Add (string.IsNullOrEmpty(s) ? val.ToString() : s);
			}
			return labels;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override bool IsDropDownResizable
		{
			get { return true; }
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Values that are not bool arrays pass through unchanged.
			if (!(value is bool[]))
				return value;

			var current = (bool[]) value;
			// Without the Windows Forms editor service there is nowhere to show the drop-down, so
			// the value is returned as it is.
			var svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (svc == null)
				return value;

			var listBox = CreateListBox(current);
			// This blocks until the user closes the drop-down.
			svc.DropDownControl(listBox);

			// Working on a clone gives the grid a new array instance. Entries beyond the list
			// box's item count keep their old values.
			var output = (bool[]) current.Clone();
			int j = Math.Min(output.Length, listBox.Items.Count);
			for (int i = 0; i < j; i ++)
				output[i] = listBox.GetItemChecked(i);

			return output;
		}

		private static CheckedListBox CreateListBox(bool[] values)
		{
			var listBox = new CheckedListBox();
			listBox.CheckOnClick = true;
            listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			var labels = GetLabels();
			// Only min(array length, label count) boxes are created. For example, four flags and
			// four enum members give four boxes.
			int j = Math.Min(values.Length, labels.Count);
			for (int i = 0; i < j; i ++)
				listBox.Items.Add(labels[i], values [i]);

			return listBox;
		}
	}
}
