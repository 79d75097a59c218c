/*
 * Lets a property be set only from a fixed palette. RestrictedColorEditor builds fifteen colours
 * from hex strings and sorts them by hue, then saturation, then brightness descending. It opens
 * RestrictedColorDialog with the palette and the property's current MyColor. The dialog shows one
 * flat button per colour and outlines the current one. A click stores SelectedColor and closes
 * with OK, and only then does the editor return a new MyColor. The editor also paints a swatch in
 * the grid, and RgbColorConverter shows the value as "R,G,B" text.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System;

namespace commComponents.ModColorDialog
{
    public class RestrictedColorDialog : Form
    {
        public Color SelectedColor { get; private set; }

        public RestrictedColorDialog(Color[] allowedColors, Color currentColor)
        {
            Text = "Select a Color";
            // With 40-pixel buttons and 5-pixel margins, each button takes 50 pixels. After the
            // 10-pixel padding, 250 pixels of width fit exactly five per row, and fifteen colours
            // make three rows: 150 + 20 = 170. AutoScroll covers a larger palette.
            ClientSize = new Size(270, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;

            FlowLayoutPanel panel = new FlowLayoutPanel()
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                AutoScroll = true
            };

            Controls.Add(panel);

            foreach (var color in allowedColors)
            {
                // Comparing ToArgb also compares alpha. Both sides here are opaque, so in practice
                // only RGB decides the match.
                bool isCurrent = color.ToArgb() == currentColor.ToArgb();

                var btn = new Button()
                {
                    BackColor = color,
                    Width = 40,
                    Height = 40,
                    Margin = new Padding(5),
                    FlatStyle = FlatStyle.Flat,
                    Cursor = Cursors.Hand
                };

                if (isCurrent)
                {
                    btn.FlatAppearance.BorderColor = Color.Black;
                    btn.FlatAppearance.BorderSize = 2;
                }
                else
                {
                    btn.FlatAppearance.BorderColor = Color.Gray;
                    btn.FlatAppearance.BorderSize = 1;
                }

                // Each iteration's foreach variable is captured separately, so every button
                // reports its own colour.
                btn.Click += (s, e) =>
                {
                    SelectedColor = color;
                    DialogResult = DialogResult.OK;
                    Close();
                };
                panel.Controls.Add(btn);
            }
        }
    }

    public class RestrictedColorEditor : UITypeEditor
    {
        IWindowsFormsEditorService service;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The value must be a non-null MyColor, since its channels are read directly.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Define a curated set of flat and contrast-friendly colors
            Color[] allowedColors = new[]
            {
                "#795548",  // Brown 500: Earthy and warm
                "#FC27B0",  // Vivid electric magenta
                "#FFC107",  // Amber 500: Bright gold with strong contrast
                "#CDDC39",  // Lime 500: Vivid yellow-green; clearly distinguishes from teal/green
                "#79A548",  // Custom Olive
                "#AAFFB3",   // Custom Green Leaf
                "#67BAB7",  // Custom Cyan
                "#00BCD4",  // Cyan 500: Neon blue, energetic and sharp
                "#607D8B",  // Blue Grey 500: Neutral professional tone
                "#C9DCF9",   // Custom Sky Blue
                "#3F51B5",  // Indigo 500: Solid deep blue with strong ID
                "#673AB7",  // Deep Purple 500: Intense and vibrant
                "#9C27B0",  // Purple 500: Clear mid-violet tone
                "#AF51B5",  // Custom Bright Purple
                "#FFC157"   // Custom Amber
            }
            .Select(hex => System.Drawing.ColorTranslator.FromHtml(hex))
            .OrderBy(c => c.GetHue())           // Organize by hue along the color wheel
            .ThenBy(c => c.GetSaturation())    // Then by vibrancy
            .ThenByDescending(c => c.GetBrightness()) // Brighter colors first in each group
            .ToArray();

            var myColor = (MyColor)value;

            var currentColor = System.Drawing.Color.FromArgb(
                myColor.Red,
                myColor.Green,
                myColor.Blue);

            using (var dialog = new RestrictedColorDialog(allowedColors, currentColor))
            {
                // Closing the dialog without a click leaves a non-OK result, and the original
                // value is returned unchanged.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    value = new MyColor(
                        dialog.SelectedColor.R,
                        dialog.SelectedColor.G,
                        dialog.SelectedColor.B);
                }
            }

            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context) => true;

        /// <summary>
        /// Only MyColor values are painted, so any other value leaves the box blank.
        /// </summary>
        public override void PaintValue(PaintValueEventArgs e)
        {
            var color = e.Value as MyColor;
            if (color != null)
            {
                using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue)))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
                // The width and height are reduced by one because DrawRectangle covers one extra
                // pixel, which keeps the border inside the bounds.
                e.Graphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            }
        }
    }

    public class RgbColorConverter : TypeConverter
    {
        /// <summary>
        /// Returns false for strings, so typed text is never parsed back into a MyColor. Other
        /// source types are left to the base converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return false;

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Formats as "R,G,B", for example "121,85,72". Non-MyColor values fall to the base
        /// conversion.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                MyColor rgb = value as MyColor;
                if (rgb != null)
                {
                    return $"{rgb.Red},{rgb.Green},{rgb.Blue}";
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
