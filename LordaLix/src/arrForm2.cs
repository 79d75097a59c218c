/*
 * A small tool window that is always on top and does not appear in the taskbar, whose toolbar
 * buttons act on the objects in the owning Form1. The z-order buttons pass their click straight
 * through to Form1. The alignment and distribution buttons send setObjAlign a numeric code. The
 * grid button runs a dialog that Form1 seeds with values and that feeds its result back to Form1.
 * SetResources can be called at any time to reload the title and tooltips, and the Activated
 * handler replays a left click on a toolbar button.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LordaLix {
    public partial class arrForm2 : Form {
        /// <summary>
        /// Target of every button action; only the one-argument constructor sets it, so the
        /// parameterless constructor leaves it null and only disposeGrid_Click checks for that.
        /// </summary>
        Form1 mainForm;

        public arrForm2() {
            InitializeComponent();
        }

        public arrForm2(Form1 form1) {
            InitializeComponent();
            mainForm = form1;
        }

        /// <summary>
        /// Reloads only the window title and the button tooltips from this form's resources for the
        /// thread's current UI culture; images, sizes and layout stay as InitializeComponent set
        /// them.
        /// </summary>
        internal void SetResources() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(arrForm2));
            this.Text = resources.GetString("$this.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignBottom.ToolTipText = resources.GetString("alignBottom.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignCenter.ToolTipText = resources.GetString("alignCenter.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignLeft.ToolTipText = resources.GetString("alignLeft.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignMiddle.ToolTipText = resources.GetString("alignMiddle.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignRight.ToolTipText = resources.GetString("alignRight.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            alignTop.ToolTipText = resources.GetString("alignTop.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            bringForward.ToolTipText = resources.GetString("bringForward.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            bringToFrontBtn.ToolTipText = resources.GetString("bringToFrontBtn.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            disposeHor.ToolTipText = resources.GetString("disposeHor.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            disposeVer.ToolTipText = resources.GetString("disposeVer.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            sendBackward.ToolTipText = resources.GetString("sendBackward.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            sendToBack.ToolTipText = resources.GetString("sendToBack.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
            disposeGrid.ToolTipText = resources.GetString("disposeGrid.ToolTipText", System.Threading.Thread.CurrentThread.CurrentUICulture);
        }
        private void bringToFrontBtn_Click(object sender, EventArgs e) {
            mainForm.setObjFront(sender, e);
        }

        private void bringToBack_Click(object sender, EventArgs e) {
            mainForm.setObjBack(sender, e);
        }

        private void bringForward_Click(object sender, EventArgs e) {
            mainForm.setObjForward(sender, e);
        }

        private void bringBackward_Click(object sender, EventArgs e) {
            mainForm.setObjBackward(sender, e);
        }

        /// <summary>
        /// Form1.setObjAlign decides what each code means. The codes in this form are 1 right, 2
        /// left, 3 center, 4 top, 5 bottom, 6 middle, 7 disposeHor, 8 disposeVer, 9 centerHor and
        /// 10 centerVer, so a new button needs an unused code handled there.
        /// </summary>
        private void disposeHor_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(7);
        }

        private void disposeVer_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(8);
        }

        private void centerHor_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(9);
        }

        private void centerVer_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(10);
        }

        /// <summary>
        /// Form1 supplies the suggested rows, columns, spacing, page size and zoom, and these are
        /// copied into the dialog before it is shown. Nothing is rearranged unless the user closes
        /// it with OK. The page size and zoom only go into the dialog, while PortraitOrder and
        /// FillPage come back from it. The using block disposes the dialog whichever way it closes.
        /// </summary>
        private void disposeGrid_Click(object sender, EventArgs e) {
            if (mainForm == null) return;

            using (var dlg = new commComponents.ArrangeObjInTableUI()) {
                mainForm.GetGridLayoutContext(
                    out int suggestedRows,
                    out int suggestedCols,
                    out int suggestedColSpacing,
                    out int suggestedRowSpacing,
                    out int suggestedPageWidth,
                    out int suggestedPageHeight,
                    out int suggestedZoom
                );

                dlg.SetContext(
                    suggestedRows,
                    suggestedCols,
                    suggestedColSpacing,
                    suggestedRowSpacing,
                    suggestedPageWidth,
                    suggestedPageHeight,
                    suggestedZoom
                );

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    mainForm.ArrangeSelectedObjectsInGrid(
                        dlg.Rows,
                        dlg.Cols,
                        dlg.ColSpacing,
                        dlg.RowSpacing,
                        dlg.PortraitOrder,
                        dlg.FillPage
                    );
                }
            }
        }

        #region Alignment button handlers

        /// <summary>
        /// The codes do not follow toolbar order: left is 2, center 3 and right 1.
        /// </summary>
        private void alignLeft_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(2);
        }

        private void alignCenter_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(3);
        }

        private void alignRight_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(1);
        }

        private void alignBottom_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(5);
        }

        private void alignMiddle_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(6);
        }

        private void alignTop_Click(object sender, EventArgs e) {
            mainForm.setObjAlign(4);
        }

        #endregion

        /// <summary>
        /// Runs when the window becomes active. If the left button is still down over one of the
        /// two toolstrips, it clicks the item under the pointer, so the click that activated the
        /// window also runs that button.
        /// </summary>
        private void arrForm2_Activated(object sender, EventArgs e) {
            //get a toolstrip
            System.Drawing.Point point = this.PointToClient(Control.MousePosition);
            // GetChildAtPoint returns only a direct child such as toolStrip1 or toolStrip2, and
            // null when the pointer is outside every child.
            Control childControl = this.GetChildAtPoint(point);

            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left && childControl != null && childControl is ToolStrip) {
                // get Mouse Position relative to the Childcontrol
                System.Drawing.Point pointInControl = childControl.PointToClient(Control.MousePosition);
                // GetItemAt expects coordinates relative to the toolstrip, so the screen position
                // is converted again. It returns null over an empty part of the strip, in which
                // case nothing is clicked.
                System.Windows.Forms.ToolStripItem result = ((ToolStrip)childControl).GetItemAt(pointInControl);

                if (result != null) {
                    result.PerformClick();
                }
            }
        }
    }
}
