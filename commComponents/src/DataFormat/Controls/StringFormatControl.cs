/*
 * Edits a StringFormat through radio buttons and inputs: Pack copies the chosen mode and its start
 * and end settings into the format, and Unpack sets the controls back from it. Both do nothing
 * when the DataFormat is not a StringFormat.
 */
using System.Windows.Forms;

namespace commComponents.DataFormat.Controls
{
	public partial class StringFormatControl : UserControl, IDataFormatControl
	{
		public StringFormatControl()
		{
			InitializeComponent();
		}

		public void Pack(DataFormat df)
		{
			Formats.StringFormat s = df as Formats.StringFormat;
			if (s == null)
				return;

			// Regex is checked before manipulation; with neither checked, the mode falls to NONE.
			if (rbxRegex.Checked)
			{
				s.Mode = Formats.StringFormatMode.REGEX;
				s.RegEx = txtRegex.Text;
			}
			else if (rbxStringManip.Checked)
			{
				s.Mode = Formats.StringFormatMode.STRING_MANIP;
				// Start and end are set separately; if no button in a group is checked, that
				// side's stored mode and value are left as they were.
				if (rbxStartIdx.Checked)
				{
					s.ManipStart = Formats.StringManipMode.INDEX;
					s.ManipStartObj = (int)nbxStartIdx.Value;
				}
				else if (rbxStartStr.Checked)
				{
					s.ManipStart = Formats.StringManipMode.DELIM;
					s.ManipStartObj = txtStartStr.Text;
				}

				if (rbxEndIdx.Checked)
				{
					s.ManipEnd = Formats.StringManipMode.INDEX;
					s.ManipEndObj = (int)nbxEndIdx.Value;
				}
				else if (rbxEndStr.Checked)
				{
					s.ManipEnd = Formats.StringManipMode.DELIM;
					s.ManipEndObj = txtEndStr.Text;
				}
				else if (rbxEndLength.Checked)
				{
					s.ManipEnd = Formats.StringManipMode.LENGTH;
					s.ManipEndObj = (int)nbxEndLength.Value;
				}
			}
			else
				s.Mode = Formats.StringFormatMode.NONE;
		}

		public void Unpack(DataFormat df)
		{
			Formats.StringFormat s = df as Formats.StringFormat;
			if (s == null)
				return;

			// Checking one radio button clears the others in the same container, so only the
			// buttons for the stored mode need setting.
			switch (s.Mode)
			{
				case Formats.StringFormatMode.REGEX:
					rbxRegex.Checked = true;
					txtRegex.Text = s.RegEx;
					break;

				case Formats.StringFormatMode.STRING_MANIP:
					rbxStringManip.Checked = true;
					switch (s.ManipStart)
					{
						case Formats.StringManipMode.INDEX:
							rbxStartIdx.Checked = true;
							// The stored value is turned to text and parsed, so an int or a
							// numeric string works; other text makes int.Parse throw.
							nbxStartIdx.Value = int.Parse(s.ManipStartObj.ToString());
							break;
						case Formats.StringManipMode.DELIM:
							rbxStartStr.Checked = true;
							txtStartStr.Text = s.ManipStartObj.ToString();
							break;
					}

					switch (s.ManipEnd)
					{
						case Formats.StringManipMode.INDEX:
							rbxEndIdx.Checked = true;
							nbxEndIdx.Value = int.Parse(s.ManipEndObj.ToString());
							break;
						case Formats.StringManipMode.DELIM:
							rbxEndStr.Checked = true;
							txtEndStr.Text = s.ManipEndObj.ToString();
							break;
						case Formats.StringManipMode.LENGTH:
							rbxEndLength.Checked = true;
							nbxEndLength.Value = int.Parse(s.ManipEndObj.ToString());
							break;
					}
					break;

				case Formats.StringFormatMode.NONE:
					rbxNone.Checked = true;
					break;

				// Unknown modes leave every control unchanged.
				default:
					break;

			}
		}

		/// <summary>
		/// ForRequest is ignored; this behaves exactly like Unpack(df).
		/// </summary>
		public void Unpack(DataFormat df, bool ForRequest)
		{
			Unpack(df);
		}
	}
}
