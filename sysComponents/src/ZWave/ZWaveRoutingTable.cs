/*
 * Draws a matrix of routes between nodes: one column and one row per key of routing_values, with
 * each cell coloured from the RoutingValue that routing_table holds for that pair. The control
 * starts in the updating state, where OnPaint only shows a centred "Updating..." text.
 * setUpdatingFinished builds routing_table from routing_values and clears that flag, so
 * routing_values must be filled first. The first full paint measures the key labels into
 * routing_values_width and widens column_size, and SaveAsImage reuses those sizes, so it can write
 * a file only after such a paint. The scroll bars appear when the matrix is larger than the client
 * area, and their negated values become AutoScrollOffset, which each matrix drawing call in
 * OnPaint adds to its coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace sysComponents.ZWave
{
    public partial class ZWaveRoutingTable : UserControl
    {
        /// <summary>
        /// Seeds routing_values with three nodes. Nothing is drawn from them until
        /// setUpdatingFinished builds routing_table, because updating starts true.
        /// </summary>
        public ZWaveRoutingTable()
        {
            InitializeComponent();

            routing_values = new Dictionary<byte, byte[]>();
            routing_values[0x01] = new byte[] { 0x01, 0x02, 0x05 };
            routing_values[0x02] = new byte[] { 0x01, 0x02 };
            routing_values[0x05] = new byte[] { 0x01, 0x05 };
        }

        /// <summary>
        /// Draws either the updating text or the full matrix, then sizes the scroll bars from the
        /// matrix extent. Any exception in the matrix part is swallowed, which leaves whatever was
        /// already drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            SolidBrush solidBlackBrush = new SolidBrush(Color.Black);
            SolidBrush solidRedBrush = new SolidBrush(Color.Red);
            SolidBrush solidGreenBrush = new SolidBrush(Color.FromArgb(0, 153, 0));
            SolidBrush solidGreenBrush2 = new SolidBrush(Color.FromArgb(102, 204, 0));
            SolidBrush solidGreenBrush3 = new SolidBrush(Color.FromArgb(255, 255, 51));
            SolidBrush solidOrangeBrush = new SolidBrush(Color.FromArgb(255, 128, 0));
            SolidBrush solidGrayBrush = new SolidBrush(Color.LightGray);

            Graphics graphics = e.Graphics;
            // The early return skips the matrix, the scroll-bar sizing and base.OnPaint, so no
            // sizes are cached while the control is updating.
            if (updating)
            {
                Font updatingFont = new Font(this.Font.FontFamily, 30, FontStyle.Regular);
                SizeF updatingTextMeasure = graphics.MeasureString("Updating...", updatingFont);
                graphics.DrawString("Updating...", updatingFont, solidBlackBrush, 
                    new Point((int)Math.Round(((Width - updatingTextMeasure.Width) / 2)), (int)Math.Round((Height - updatingTextMeasure.Height)/2)));
                return;
            }

            Font DefaultFont = new Font(this.Font.FontFamily, 10, FontStyle.Regular);

            try
            {
                SizeF DeviceTextMeasure = graphics.MeasureString("Device", DefaultFont);

                // For example, if "Device" measures 45 x 16, row_size is max(20, 20) = 20,
                // device_table_width is 51 and device_table_top is 2.
                int row_size = (int)Math.Round(Math.Max(DeviceTextMeasure.Height + 4, 20));
                int device_table_width = (int)Math.Round(Math.Max(DeviceTextMeasure.Width + 6, 20));
                int device_table_top = (int)Math.Round(row_size - 2 - DeviceTextMeasure.Height);

                if (routing_values != null)
                {
                    // Label widths are measured only while the cache is null, so they reflect the
                    // keys present at the first full paint. column_size only grows, to the widest
                    // label rounded up. SaveAsImage depends on this cache.
                    if (routing_values_width == null)
                    {
                        routing_values_width = new Dictionary<byte, float>();
                        foreach (byte k in routing_values.Keys)
                        {
                            SizeF textMeasure = graphics.MeasureString(k.ToString(), DefaultFont);
                            if (textMeasure.Width > column_size)
                                column_size = (int)Math.Ceiling(textMeasure.Width);
                            routing_values_width[k] = textMeasure.Width;
                        }
                    }

                    graphics.DrawString("Device", DefaultFont, solidBlackBrush, 
                        new Point(AutoScrollOffset.X + 3, AutoScrollOffset.Y + device_table_top));

                    int node_i = 0;
                    // Both loops walk the same Keys, so a node's column index and row index agree.
                    // Columns are source nodes, rows are target nodes, and row 1 sits one row_size
                    // below the header.
                    foreach (byte node in routing_values.Keys)
                    {
                        float valueWidth = routing_values_width[node];
                        // Centres the label in its column. With the numbers above, column_size 20
                        // and a label 8 wide, x = 51 + node_i * 20 + 6.
                        graphics.DrawString(node.ToString(), DefaultFont, solidBlackBrush,
                            new Point(AutoScrollOffset.X + (int)Math.Round(device_table_width + node_i * column_size + (column_size - valueWidth) / 2), AutoScrollOffset.Y + device_table_top));

                        // routing_table must hold an entry for every key. It is built from the
                        // same dictionary in setUpdatingFinished. A missing key throws here, and
                        // the catch swallows it, which ends the paint.
                        Dictionary<byte, RoutingValue> routesForNode = routing_table.routes[node];
                        int node_j = 1;
                        foreach (byte target_node in routing_values.Keys)
                        {
                            RoutingValue rv = null;
                            if (routesForNode.ContainsKey(target_node))
                                rv = routesForNode[target_node];

                            SolidBrush color = solidRedBrush;
                            if(rv != null)
                            {
                                // The checks run in order. No RoutingValue stays red. Length 0
                                // with a count is the diagonal and is gray. Any other length up to
                                // 1 is green. Length 2 uses solidGreenBrush2 for two or more
                                // routes and solidGreenBrush3 for one. Length 3 with a route is
                                // orange. Longer lengths, or length 2 or 3 with no count, stay
                                // red.
                                if (rv.route_len == 0 && rv.routes_count > 0)
                                    color = solidGrayBrush;
                                else if (rv.route_len <= 1)
                                    color = solidGreenBrush;
                                else if (rv.route_len == 2)
                                {
                                    if (rv.routes_count > 1)
                                        color = solidGreenBrush2;
                                    else if(rv.routes_count > 0)
                                        color = solidGreenBrush3;
                                } else if (rv.route_len == 3 && rv.routes_count > 0)
                                    color = solidOrangeBrush;
                            }

                            // With the numbers above, the cell for column index 1 and row 2 is the
                            // 18 x 18 square at (72, 43) before the offset, which leaves a 1-pixel
                            // white gap on each side.
                            graphics.FillRectangle(color, new Rectangle(AutoScrollOffset.X + device_table_width + node_i * column_size + 1, AutoScrollOffset.Y + device_table_top + row_size * node_j + 1, column_size - 2, row_size - 2));
                            node_j++;
                        }
                        node_i++;
                        // node_i has already been incremented, so the row label lands on the row
                        // whose node_j equals this node's position. It is right-aligned 3 pixels
                        // left of the first column.
                        graphics.DrawString(node.ToString(), DefaultFont, solidBlackBrush,
                            new Point(AutoScrollOffset.X + (int)Math.Round(device_table_width - valueWidth - 3), AutoScrollOffset.Y + device_table_top + row_size * node_i));
                    }
                }

                // The sizes come from the width cache. If routing_values was null and the cache
                // never filled, this line throws and the catch skips the scroll-bar update.
                int routingColumnsCount = routing_values_width.Count;
                int calculatedWidth = device_table_width + column_size * routingColumnsCount;
                int calculatedHeight = device_table_top + row_size * (routingColumnsCount + 1);
                // A bar appears when the matrix exceeds the client area less the other bar's
                // thickness. Its Maximum is the full content extent in pixels.
                if(Width - vScrollBar1.Width < calculatedWidth)
                {
                    hScrollBar1.Visible = true;
                    hScrollBar1.Maximum = calculatedWidth;
                }
                else
                {
                    hScrollBar1.Visible = false;
                    // Hiding a bar zeroes its axis of the offset for later paints, so content that
                    // now fits returns to the edge. The vertical branch below can override the
                    // offset set here.
                    AutoScrollOffset = new Point(0, -vScrollBar1.Value);
                }

                if (Height - hScrollBar1.Height < calculatedHeight)
                {
                    vScrollBar1.Visible = true;
                    vScrollBar1.Maximum = calculatedHeight;
                }
                else
                {
                    vScrollBar1.Visible = false;
                    AutoScrollOffset = new Point(hScrollBar1.Visible ? -hScrollBar1.Value : 0, 0);
                }
            }
            catch
            {

            }

            solidRedBrush.Dispose();
            solidBlackBrush.Dispose();
            solidGreenBrush.Dispose();
            solidGreenBrush2.Dispose();
            solidOrangeBrush.Dispose();
            solidGrayBrush.Dispose();
            solidGreenBrush3.Dispose();

            base.OnPaint(e);
        }

        /// <summary>
        /// Renders the same matrix to a bitmap without any scroll offset. A fixed 50 x 20 "Device"
        /// size gives row_size 24, device_table_width 56 and device_table_top 2. With three nodes
        /// and a column_size of 20, the image is 116 x 98. Returns false when no file was written.
        /// </summary>
        internal bool SaveAsImage(string file)
        {
            if (updating) return false;
            SolidBrush solidBlackBrush = new SolidBrush(Color.Black);
            SolidBrush solidRedBrush = new SolidBrush(Color.Red);
            SolidBrush solidGreenBrush = new SolidBrush(Color.FromArgb(0, 153, 0));
            SolidBrush solidGreenBrush2 = new SolidBrush(Color.FromArgb(102, 204, 0));
            SolidBrush solidGreenBrush3 = new SolidBrush(Color.FromArgb(255, 255, 51));
            SolidBrush solidOrangeBrush = new SolidBrush(Color.FromArgb(255, 128, 0));
            SolidBrush solidGrayBrush = new SolidBrush(Color.LightGray);
            Font DefaultFont = new Font(this.Font.FontFamily, 10, FontStyle.Regular);
            bool saved = false;

            try
            {
                SizeF DeviceTextMeasure = new SizeF(50, 20);

                int row_size = (int)Math.Round(Math.Max(DeviceTextMeasure.Height + 4, 20));
                int device_table_width = (int)Math.Round(Math.Max(DeviceTextMeasure.Width + 6, 20));
                int device_table_top = (int)Math.Round(row_size - 2 - DeviceTextMeasure.Height);
                // Sizes come from routing_values_width and column_size as filled by an earlier
                // paint. If the cache is null, this throws before the measuring branch below, no
                // file is written and false is returned.
                int columns = routing_values_width.Count;
                int width = device_table_width + column_size * columns;
                int height = device_table_top + row_size * (columns + 1);
                Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                Graphics graphics = Graphics.FromImage(image);
                // A new 32bpp ARGB bitmap starts fully transparent, so it is cleared to white to
                // match the control's background.
                graphics.Clear(Color.White);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                if (routing_values != null)
                {
                    if (routing_values_width == null)
                    {
                        routing_values_width = new Dictionary<byte, float>();
                        foreach (byte k in routing_values.Keys)
                        {
                            SizeF textMeasure = graphics.MeasureString(k.ToString(), DefaultFont);
                            if (textMeasure.Width > column_size)
                                column_size = (int)Math.Ceiling(textMeasure.Width);
                            routing_values_width[k] = textMeasure.Width;
                        }
                    }

                    graphics.DrawString("Device", DefaultFont, solidBlackBrush,
                        new Point(3, device_table_top));

                    int node_i = 0;
                    foreach (byte node in routing_values.Keys)
                    {
                        float valueWidth = routing_values_width[node];
                        graphics.DrawString(node.ToString(), DefaultFont, solidBlackBrush,
                            new Point((int)Math.Round(device_table_width + node_i * column_size + (column_size - valueWidth) / 2), device_table_top));

                        Dictionary<byte, RoutingValue> routesForNode = routing_table.routes[node];
                        int node_j = 1;
                        foreach (byte target_node in routing_values.Keys)
                        {
                            RoutingValue rv = null;
                            if (routesForNode.ContainsKey(target_node))
                                rv = routesForNode[target_node];

                            SolidBrush color = solidRedBrush;
                            if (rv != null)
                            {
                                if (rv.route_len == 0 && rv.routes_count > 0)
                                    color = solidGrayBrush;
                                else if (rv.route_len <= 1)
                                    color = solidGreenBrush;
                                else if (rv.route_len == 2)
                                {
                                    if (rv.routes_count > 1)
                                        color = solidGreenBrush2;
                                    else if (rv.routes_count > 0)
                                        color = solidGreenBrush3;
                                }
                                else if (rv.route_len == 3 && rv.routes_count > 0)
                                    color = solidOrangeBrush;
                            }

                            graphics.FillRectangle(color, new Rectangle(device_table_width + node_i * column_size + 1, device_table_top + row_size * node_j + 1, column_size - 2, row_size - 2));
                            node_j++;
                        }
                        node_i++;
                        graphics.DrawString(node.ToString(), DefaultFont, solidBlackBrush,
                            new Point((int)Math.Round(device_table_width - valueWidth - 3), device_table_top + row_size * node_i));
                    }
                }

                // PNG data is written whatever extension the chosen file name has.
                image.Save(file, ImageFormat.Png);
                saved = true;
            }
            catch { }

            solidRedBrush.Dispose();
            solidBlackBrush.Dispose();
            solidGreenBrush.Dispose();
            solidGreenBrush2.Dispose();
            solidOrangeBrush.Dispose();
            solidGrayBrush.Dispose();
            solidGreenBrush3.Dispose();
            return saved;
        }

        /// <summary>
        /// The flag is set before Invalidate so that the next paint shows the updating text.
        /// </summary>
        internal void setUpdating()
        {
            updating = true;
            Invalidate();
        }

        internal void setUpdatingFinished()
        {
            // routing_table is built from whatever routing_values holds now, so callers must set
            // routing_values first. If construction throws, for example on a null neighbour list,
            // updating stays true and the control keeps showing the updating text.
            try
            {
                routing_table = new RoutingTable(routing_values);
                updating = false;
                Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Both handlers rebuild the offset from both bars, negated so that a larger value shifts
        /// the content up or left, then repaint.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            AutoScrollOffset = new Point(-hScrollBar1.Value, -vScrollBar1.Value);
            Invalidate();
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            AutoScrollOffset = new Point(-hScrollBar1.Value, -vScrollBar1.Value);
            Invalidate();
        }
    }
}
