/*
 * ShowPicker creates the form, shows it modally over the owner, disposes it and reports the chosen
 * type, or Unresolved when the dialog did not end with OK. Construction lays out the fixed
 * controls, builds one clickable tile per enum name, then reapplies localized texts. Clicking any
 * part of a tile records its index and highlights it; double-clicking also presses OK, which turns
 * the index back into an enum value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace commComponents
{
	/// <summary>
	/// Modal dialog that lets the user choose the TrendLine device type.
	/// Shows one product picture per type side by side; the selected tile
	/// is highlighted and OK is enabled on selection.
	/// </summary>
	public class TrendLineDevicePickerForm : Form
	{
		private static readonly Color AccentBlue = Color.FromArgb(102, 153, 204);

		public TrendLineProductTypes SelectedType { get; private set; }

		/// <summary>
		/// -1 means nothing is chosen yet; OK stays disabled and its handler ignores the click.
		/// </summary>
		private int _selectedIndex = -1;

		private Label _titleLabel;
		private Button _okButton;
		private Button _cancelButton;
		private Panel _tilesContainer;
		private PictureBox[] _tilePictureBoxes;

		private TrendLineDevicePickerForm()
		{
			InitializeComponent();
			BuildTiles();
			UpdateForLanguage();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TrendLineDevicePickerForm));
			_titleLabel = new Label();
			_tilesContainer = new Panel();
			_okButton = new Button();
			_cancelButton = new Button();
			SuspendLayout();

			resources.ApplyResources(_titleLabel, "_titleLabel");
			_titleLabel.ForeColor = AccentBlue;
			_titleLabel.Name = "_titleLabel";

			_tilesContainer.BackColor = Color.Transparent;
			_tilesContainer.Location = new Point(12, 48);
			_tilesContainer.Name = "_tilesContainer";
			_tilesContainer.Size = new Size(616, 240);

			resources.ApplyResources(_okButton, "_okButton");
			_okButton.Name = "_okButton";
			_okButton.Enabled = false;
			_okButton.Click += OkButton_Click;

			resources.ApplyResources(_cancelButton, "_cancelButton");
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Click += CancelButton_Click;

			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			resources.ApplyResources(this, "$this");
			BackColor = Color.WhiteSmoke;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TrendLineDevicePickerForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			Controls.Add(_titleLabel);
			Controls.Add(_tilesContainer);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			ResumeLayout(false);
		}

		/// <summary>
		/// Tiles run left to right every 204 pixels: tile 0 at x 4, tile 1 at 208, tile 2 at 412.
		/// That leaves 8 pixels between 196-wide tiles, so three fit the 616-wide container.
		/// </summary>
		private void BuildTiles()
		{
			string[] names = Enum.GetNames(typeof(TrendLineProductTypes));
			_tilePictureBoxes = new PictureBox[names.Length];

			for (int i = 0; i < names.Length; i++)
			{
				string enumName = names[i];
				// A per-iteration copy, so each handler selects its own tile rather than the final
				// loop value.
				int tileIndex = i;

				Panel tileContainer = new Panel();
				tileContainer.Location = new Point(i * 204 + 4, 0);
				tileContainer.Size = new Size(196, 228);
				tileContainer.BackColor = Color.Transparent;
				tileContainer.Cursor = Cursors.Hand;

				PictureBox tilePictureBox = new PictureBox();
				// The image and caption are looked up by enum name, with the prefixes Products_
				// and t_.
				tilePictureBox.Image = (Image)Resources.TrendLineProductTypes.ResourceManager.GetObject("Products_" + enumName);
				tilePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
				tilePictureBox.Size = new Size(188, 180);
				tilePictureBox.Location = new Point(4, 4);
				tilePictureBox.BorderStyle = BorderStyle.FixedSingle;
				tilePictureBox.BackColor = Color.WhiteSmoke;
				tilePictureBox.Cursor = Cursors.Hand;
				_tilePictureBoxes[i] = tilePictureBox;

				Label nameLabel = new Label();
				nameLabel.Text = Resources.TrendLineProductTypes.ResourceManager.GetString("t_" + enumName, Thread.CurrentThread.CurrentUICulture);
				nameLabel.TextAlign = ContentAlignment.MiddleCenter;
				nameLabel.Size = new Size(188, 36);
				nameLabel.Location = new Point(4, 188);
				nameLabel.Font = new Font(Font.FontFamily.Name, 10.5f, FontStyle.Bold);
				nameLabel.ForeColor = AccentBlue;
				nameLabel.Cursor = Cursors.Hand;

				tileContainer.Controls.Add(tilePictureBox);
				tileContainer.Controls.Add(nameLabel);
				_tilesContainer.Controls.Add(tileContainer);

				// The same handlers go on the panel, picture and label, so a click anywhere on the
				// tile counts.
				EventHandler clickHandler = (s, e) => SelectTile(tileIndex);
				EventHandler doubleClickHandler = (s, e) => { SelectTile(tileIndex); _okButton.PerformClick(); };
				tilePictureBox.Click += clickHandler;
				nameLabel.Click += clickHandler;
				tileContainer.Click += clickHandler;
				tilePictureBox.DoubleClick += doubleClickHandler;
				nameLabel.DoubleClick += doubleClickHandler;
				tileContainer.DoubleClick += doubleClickHandler;
			}
		}

		private void SelectTile(int index)
		{
			_selectedIndex = index;
			for (int i = 0; i < _tilePictureBoxes.Length; i++)
			{
				_tilePictureBoxes[i].BackColor = i == index ? Color.FromArgb(220, 235, 252) : Color.WhiteSmoke;
			}
			_okButton.Enabled = true;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (_selectedIndex < 0)
				return;
			// The tile position is cast back to the enum; this matches the tile's name only while
			// the enum values run from zero in steps of one, since Enum.GetNames lists names
			// sorted by value.
			SelectedType = (TrendLineProductTypes)_selectedIndex;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void UpdateForLanguage()
		{
			// Reapplies the same resources as InitializeComponent for the current UI culture.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TrendLineDevicePickerForm));
			resources.ApplyResources(this, "$this");
			resources.ApplyResources(_titleLabel, "_titleLabel");
			resources.ApplyResources(_okButton, "_okButton");
			resources.ApplyResources(_cancelButton, "_cancelButton");
		}

		public static DialogResult ShowPicker(IWin32Window owner, out TrendLineProductTypes selectedType)
		{
			using (TrendLineDevicePickerForm form = new TrendLineDevicePickerForm())
			{
				DialogResult result = form.ShowDialog(owner);
				selectedType = result == DialogResult.OK ? form.SelectedType : TrendLineProductTypes.Unresolved;
				return result;
			}
		}
	}
}
