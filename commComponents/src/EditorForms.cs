using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>Edits a duration as days, hours, minutes and seconds.</summary>
    public class MyTimeSpanEditorForm : Form
    {
        /// <summary>
        /// The dialog cannot show more than 3650 days; the constructor clamps larger spans to this
        /// value.
        /// </summary>
        private readonly NumericUpDown days = new NumericUpDown { Maximum = 3650, Width = 60 };
        private readonly NumericUpDown hours = new NumericUpDown { Maximum = 23, Width = 50 };
        private readonly NumericUpDown minutes = new NumericUpDown { Maximum = 59, Width = 50 };
        private readonly NumericUpDown seconds = new NumericUpDown { Maximum = 59, Width = 50 };

        public MyTimeSpanEditorForm(TimeSpan value)
        {
            Text = "Time";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 90);
            // A negative span has negative components, and each one is raised to 0. Fractions of a
            // second are dropped. For example, 1.02:03:04.5 shows as 1 d 2 h 3 m 4 s.
            days.Value = Math.Min(days.Maximum, Math.Max(0, value.Days));
            hours.Value = Math.Max(0, value.Hours);
            minutes.Value = Math.Max(0, value.Minutes);
            seconds.Value = Math.Max(0, value.Seconds);
            FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(6) };
            fields.Controls.AddRange(new Control[]
            {
                days, new Label { Text = "d", AutoSize = true }, hours, new Label { Text = "h", AutoSize = true },
                minutes, new Label { Text = "m", AutoSize = true }, seconds, new Label { Text = "s", AutoSize = true }
            });
            Controls.Add(fields);
            AddOkCancel(this);
        }

        public void setTitle(string title)
        {
            Text = title;
        }

        /// <summary>
        /// The result ranges from zero to 3650 days 23:59:59, because each field is capped by its
        /// Maximum.
        /// </summary>
        public TimeSpan getNewValue()
        {
            return new TimeSpan((int)days.Value, (int)hours.Value, (int)minutes.Value, (int)seconds.Value);
        }

        /// <summary>
        /// RightToLeft flow places Cancel, added first, rightmost with OK to its left. AcceptButton
        /// and CancelButton let Enter and Esc close the form with that button's DialogResult.
        /// </summary>
        internal static void AddOkCancel(Form form)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.Controls.Add(buttons);
        }
    }

    /// <summary>
    /// Edits a time of day and the week days it applies to; <see cref="DoW"/> has bit i set for day i
    /// (0 = Sunday … 6 = Saturday).
    /// </summary>
    public class MyClockForm : Form
    {
        private readonly DateTimePicker time = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Width = 80 };
        private readonly CheckBox[] dayBoxes = new CheckBox[7];

        public MyClockForm(DateTime value, byte days)
        {
            Text = "Time";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 110);
            // DateTimePicker rejects dates before its MinDate, so the stored time of day is moved
            // onto today.
            time.Value = DateTime.Today.Add(value.TimeOfDay);
            FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64, Padding = new Padding(6) };
            fields.Controls.Add(time);
            // AbbreviatedDayNames starts at Sunday, which matches bit 0 of the mask.
            string[] names = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            for (int i = 0; i < 7; i++)
            {
                dayBoxes[i] = new CheckBox { Text = names[i], AutoSize = true, Checked = (days & (1 << i)) != 0 };
                fields.Controls.Add(dayBoxes[i]);
            }
            Controls.Add(fields);
            MyTimeSpanEditorForm.AddOkCancel(this);
        }

        /// <summary>The chosen time of day, on the day of year 1 like the stored ticks.</summary>
        public DateTime Value
        {
            get { return new DateTime(time.Value.TimeOfDay.Ticks); }
        }

        /// <summary>
        /// Monday and Friday give bits 1 and 5, so the mask is 0x22 = 34. Bit 7 of the incoming
        /// byte is never shown and is lost on read.
        /// </summary>
        public byte DoW
        {
            get
            {
                byte mask = 0;
                for (int i = 0; i < 7; i++)
                    if (dayBoxes[i].Checked)
                        mask |= (byte)(1 << i);
                return mask;
            }
        }
    }
}
