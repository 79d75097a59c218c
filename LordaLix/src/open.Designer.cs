namespace LordaLix
{
	using commComponents;
	using ProjectManager.Business;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using UndoMethods;
	using Ionic.Zip;
	using System.Reflection;
	using Utils;

	public partial class Open : System.Windows.Forms.Form
	{
		//costruttore
		#region Construttore
		public Open(Form1 main)
		{
			String CurDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			zalriza_icon_path = CurDir + Path.DirectorySeparatorChar + "ZalrizaIcons";
			mainForm = main;
			projects = new System.Collections.Hashtable();
			InitializeComponent();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
			{
				this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
			}
			Utilities.UpdateFont(this);
			UpdateForLanguage();
			init();

			dataGridView1.RowsAdded += dataGridView1_RowsAdded;
			dataGridView1.RowsRemoved += dataGridView1_RowsRemoved;
		}
		#endregion
		public void UpdateForLanguage()
		{
			this.Text = LordaLix.Properties.MyResources.OpenForm_caption;
			this.OpenButton.Text = LordaLix.Properties.MyResources.OpenForm_openBtn;
			this.importa.Text = LordaLix.Properties.MyResources.OpenForm_importBtn;
			this.removeBtn.Text = LordaLix.Properties.MyResources.OpenForm_delBtn;
			this.buttonRinomina.Text = LordaLix.Properties.MyResources.OpenForm_renameBtn;
			this.button3.Text = LordaLix.Properties.MyResources.OpenForm_exitBtn;
			this.Refresh();
		}
		//funzione di popolazione finestra
		public void init()
		{
			try
			{
				SearchTextBox.ForeColor = SystemColors.WindowFrame;
				SearchTextBox.TextChanged -= SearchTextBox_TextChanged;
				SearchTextBox.Text = LordaLix.Properties.MyResources.SearchHint;
				SearchTextBox.TextChanged += SearchTextBox_TextChanged;
				string[] directory = Directory.GetDirectories(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory);
				projects.Clear();

				if (dataGridView1.CurrentCell != null)
				{
					lastSortColIndex = dataGridView1.SortedColumn.Index;
					lastSortOrder = dataGridView1.SortOrder;
					lastSortColName = dataGridView1.Columns[lastSortColIndex].Name;
				}
				else
				{
					lastSortColIndex = 1;
					lastSortColName = "dgv_lastUpdate";
					lastSortOrder = SortOrder.Descending;
				}

				dataGridView1.Rows.Clear();
				dataGridView1.RowHeadersVisible = false;

				dataGridView1.MultiSelect = false;
				dataGridView1.ReadOnly = true;
				dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				// Set the column header style.
				dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 8.5F, FontStyle.Bold);
				dataGridView1.Font = new Font("Arial", 9F, FontStyle.Regular);
				dataGridView1.Columns["dgv_directory"].Visible = false;
				dataGridView1.Columns["dgv_comments"].DefaultCellStyle.WrapMode = DataGridViewTriState.False;

				string dateFormat = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.ToString()).DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
				dataGridView1.Columns["dgv_lastUpdate"].DefaultCellStyle.Format = dateFormat;

				foreach (string dir in directory)
				{
					if (File.Exists(dir + Path.DirectorySeparatorChar + "cfg.xml"))
					{
						string projectName = Path.GetFileName(dir);
						projects.Add(projectName, dir);
						FileInfo fileInfo = new FileInfo(dir + Path.DirectorySeparatorChar + "cfg.xml");
						DateTime infoProjectDateTime = fileInfo.LastWriteTime;
						string comments = string.Empty;
						XmlReader reader = XmlReader.Create(projects[projectName].ToString() + Path.DirectorySeparatorChar + "cfg.xml");

						while (reader.Read())
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								if (!reader.HasAttributes)
								{
									break;
								}

								comments = reader.GetAttribute("comments");
								break;
							}
						}
						reader.Close();

						dataGridView1.Rows.Add(projectName, infoProjectDateTime, comments, dir);

					}
				}
				if (lastSortOrder == SortOrder.Descending)
				{
					dataGridView1.Sort(dataGridView1.Columns[lastSortColName], ListSortDirection.Descending);
				}
				else
				{
					dataGridView1.Sort(dataGridView1.Columns[lastSortColName], ListSortDirection.Ascending);
				}

				if (dataGridView1.Rows.Count > 0)
				{
					dataGridView1.Rows[0].Selected = true;
				}
				foreach (DataGridViewRow row in dataGridView1.Rows)
				{
					if (project_Name == row.Cells["dgv_name"].Value.ToString())
					{
						dataGridView1.Rows[row.Index].Selected = true;
						break;
					}
				}

				dataGridView1.KeyDown += DataGridView1_KeyDown;
			}
			catch (Exception exc)
			{
				MessageBox.Show(commonDefs.main_form, "Open exception:" + exc.Message);
			}
		}

		//funzione pressione dei tasti
		private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
		{

			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				OpenButton_Click(null, null);
			}
		}

		//funzione che lancia il worker di importazione file
		public void importaFromExternal(String filename)
		{
			fileName = filename;

			wait = new WaitDialog();
			wait.Owner = this;
			wait.Show(this);
			ImportBackWorker.RunWorkerAsync();
		}

		//funzione che si occupa del caricamento del progetto e della cartella di configurazione senza salvare
		private void OpenButton_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.SelectedRows.Count == 0)
				return;

			int index = this.dataGridView1.SelectedRows[0].Index;

			DataGridViewRow row = dataGridView1.Rows[index];

			string name = row.Cells["dgv_name"].Value == null ? String.Empty : row.Cells["dgv_name"].Value.ToString();

			String dir = projects[name].ToString() + Path.DirectorySeparatorChar + "cfg.xml";

			//lettura del project name
			if (File.Exists(dir))
			{
				//Load xml
				System.Xml.XmlDocument doc = new XmlDocument();
				doc.Load(dir);

				string projName;
				if (doc.DocumentElement.HasAttribute("projname"))
					projName = doc.DocumentElement.Attributes["projname"].Value;
				else
					projName = doc.DocumentElement.Name;

				if (mainForm.CloseConfiguratorMainEntryPoint(false))
					return;

				if (IsValidVersion(doc.DocumentElement, projName))
				{
					string comments = doc.DocumentElement.HasAttribute("comments") ? doc.DocumentElement.Attributes["comments"].Value : string.Empty;
					int theme = doc.DocumentElement.HasAttribute("theme") ? Int32.Parse(doc.DocumentElement.Attributes["theme"].Value) : 0;
					bool header = doc.DocumentElement.HasAttribute("header") && doc.DocumentElement.Attributes["header"].Value == "1";
					bool snapEnabled = doc.DocumentElement.HasAttribute("snapEnabled") && doc.DocumentElement.Attributes["snapEnabled"].Value == "1";
					int snapSize = doc.DocumentElement.HasAttribute("snapSize") ? Int32.Parse(doc.DocumentElement.Attributes["snapSize"].Value) : 50;
					RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName = projName;
					RuntimeCurrentLoadedProjectInfo.UpdateCurrentLoadedProjectTimestamp();

					mainForm.UpdateTitleBarTextAndTaskBar(projName);

					RuntimeCurrentLoadedProjectInfo.CurrentLoadedComment = comments;
					Form1.currentTheme = theme;
					Form1.snapSize = snapSize;
					Form1.snapEnabled = snapEnabled;
					Form1.headerStatus = header;
					RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory = projects[name].ToString();
					cfgPath = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
					Close();
				}
			}
			else
			{
				MessageBox.Show(this, LordaLix.Properties.MyResources.Project_open_error, LordaLix.Properties.MyResources.OpenForm_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//funzione per abortire l'apertura
		private void button3_Click(object sender, EventArgs e)
		{
			cfgPath = null;
			Close();
		}

		//funzione per il cancellamento progetto cartella
		private void button2_Click(object sender, EventArgs e)
		{
			int myindex = this.dataGridView1.SelectedRows.Count > 0 ? this.dataGridView1.SelectedRows[0].Index : -1;

			if (myindex != -1)
			{
				string name = Convert.ToString(this.dataGridView1.Rows[myindex].Cells["dgv_name"].Value);

				if (projects[name].ToString() == RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory)
				{
					MessageBox.Show(this, LordaLix.Properties.MyResources.delete_current_open_project_error, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					DialogResult test;
					test = MessageBox.Show(this, LordaLix.Properties.MyResources.Project_delete_confirm, name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (test == DialogResult.Yes)
					{
						Directory.Delete(projects[name].ToString(), true);
						init();
					}
				}
			}
		}

		//funzione importazione file
		private void importa_Click(object sender, EventArgs e)
		{
			try
			{
				this.openFileDialog1.DefaultExt = "*.erg";
				this.openFileDialog1.Filter = "Elrivex UP file |*.tup|Elrivex classic file|*.erg|Zalriza theServa|*.the|" + LordaLix.Properties.MyResources.Tutti_i_file + " (*.*)|*.*";
				this.openFileDialog1.Title = LordaLix.Properties.MyResources.Import_title;
				this.openFileDialog1.FileName = "";

				if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					//verifica l'esistenza del file
					if (File.Exists(this.openFileDialog1.FileName))
					{
						fileName = this.openFileDialog1.FileName;

						wait = new WaitDialog();
						wait.Owner = this;
						wait.Show(this);
						ImportBackWorker.RunWorkerAsync();
					}
				}

			}
			catch (Exception exc)
			{
				MessageBox.Show(commonDefs.main_form, LordaLix.Properties.MyResources.Project_import_problem + exc.Message);
			}
		}

		//funzione importazione file di configurazione
		private void ImportBackWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				string extension = Path.GetExtension(fileName);

				if (extension != ".erg" && extension != ".tup" && extension != ".the")
				{
					e.Result = "error";
					return;
				}

				if (!Ionic.Zip.ZipFile.IsZipFile(fileName))
				{
					e.Result = "error";
					return;
				}

				string tempFolder = System.Environment.GetEnvironmentVariable("TEMP");
				string tempCfg = tempFolder + Path.DirectorySeparatorChar + "CfgUPTempDir";
				if (Directory.Exists(tempCfg))
				{
					try
					{
						Directory.Delete(tempCfg, true);
					}
					catch
					{
						// If directory is still present means that some file is still reserved, try to remove it by hand.
						var files = Directory.GetFiles(tempCfg);
						foreach (var f in files)
						{
							FileInfo fInfo = new FileInfo(f);
							fInfo.IsReadOnly = false;
							File.Delete(f);
						}

						var dirs = Directory.GetDirectories(tempCfg);
						foreach (var d in dirs)
						{
							Directory.Delete(d, true);
						}
						Directory.Delete(tempCfg, true);
					}

				}
				Directory.CreateDirectory(tempCfg);

				bool fAlreadyTry = false;
				bool fAlreadyTryZalriza = false;
				string password = Utils.StaticRes.ImportDefaultPassword;
				if (extension == ".erg")
				{
					password = Utils.StaticRes.ImportErgoPassword;
					fAlreadyTry = true;
				} else if (extension == ".the")
				{
					password = Utils.StaticRes.ImportZalrizaPassword;
					fAlreadyTryZalriza = true;
				}

				using (Ionic.Zip.ZipFile zip1 = Ionic.Zip.ZipFile.Read(fileName))
				{
					while (true)
					{
						try
						{
							zip1.Password = password;
							zip1.ExtractAll(tempCfg, ExtractExistingFileAction.OverwriteSilently);
							break; // success
						}
						catch (BadPasswordException)
						{
							if (!fAlreadyTry)
							{
								fAlreadyTry = true;
								password = Utils.StaticRes.ExportServerOnFilePassword;
							}
							else if (!fAlreadyTryZalriza)
							{
								fAlreadyTryZalriza = true;
								password = Utils.StaticRes.ImportZalrizaPassword;
							}
							else
							{
								e.Result = "error";
								return;
							}
						}
					}
				}

				// Check if is a valid cfg import

				string textFile = tempCfg + Path.DirectorySeparatorChar + "cfg.xml";
				if (File.Exists(textFile))
				{
					XmlDocument doc1 = new XmlDocument();
					doc1.Load(textFile);

					project_Name = doc1.DocumentElement.Name;

					string input;
					string output = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, project_Name);
					Directory.CreateDirectory(output);
					// Move the configuration files
					foreach (var s in Directory.GetFiles(tempCfg))
					{
						string temp3 = Path.GetFileName(s);
						File.SetAttributes(s, FileAttributes.Normal);
						File.Copy(s, output + Path.DirectorySeparatorChar + temp3);
						File.Delete(s);

					}

					//Move the remotes
					input = Path.Combine(tempCfg, "remotes");
					if (Directory.Exists(input))
					{
						string remotesOutput = Path.Combine(output, "remotes");
						Directory.CreateDirectory(remotesOutput);


						foreach (var s in Directory.GetFiles(input))
						{
							string temp3 = Path.GetFileName(s);
							File.SetAttributes(s, FileAttributes.Normal);
							File.Copy(s, remotesOutput + Path.DirectorySeparatorChar + temp3);
							File.Delete(s);
						}
					}

					//Move the schemes
					input = Path.Combine(tempCfg, "schemes");
					if (Directory.Exists(input))
					{
						string schemesOutput = Path.Combine(output, "schemes");
						Directory.CreateDirectory(schemesOutput);


						foreach (var s in Directory.GetFiles(input))
						{
							string temp3 = Path.GetFileName(s);
							File.SetAttributes(s, FileAttributes.Normal);
							File.Copy(s, schemesOutput + Path.DirectorySeparatorChar + temp3);
							File.Delete(s);
						}
					}

					//se c'è una vecchia configurazione la aggiorna
					if (fAlreadyTry)
					{
						if (String.IsNullOrEmpty(doc1.DocumentElement.GetAttribute("garvaVio")))
						{
							try
							{
								doc1.Save(output + Path.DirectorySeparatorChar + "cfg_backup.xml");
							}
							catch
							{
							}

							if (!migrateOldProject(doc1, output))
								e.Result = "old_project_fail";
							else
							{
								e.Result = "old_project_ok";
								doc1.Save(output + Path.DirectorySeparatorChar + "cfg.xml");
							}
							return;
						}
					} else if (fAlreadyTryZalriza && String.IsNullOrEmpty(doc1.DocumentElement.GetAttribute("garvaVio")))
					{

						//vecchio formato salvato
						try
						{
							doc1.Save(output + Path.DirectorySeparatorChar + "cfg_backup.xml");
						}
						catch
						{
						}

						if (!migrateOldProjectZalriza(doc1, output))
							e.Result = "zalriza_project_fail";
						else
						{
							e.Result = "zalriza_project_ok";
							doc1.Save(output + Path.DirectorySeparatorChar + "cfg.xml");
						}
					}

				}
				return;
			}
			catch
			{
				e.Result = "error";
				return;
			}
		}

		String zalriza_icon_path;

		private static bool IsValidVersion(XmlElement root, string projectName)
		{
			if (root.HasAttribute("version"))
			{
				var attVers = root.Attributes["version"];
				Version iCfgVers = Assembly.GetExecutingAssembly().GetName().Version;
				if (iCfgVers < RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion)
				{
					string message = string.Format(LordaLix.Properties.MyResources.BackwardsCompatibilityWarning, projectName, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.CreatedUsingVersion.ToString(), iCfgVers.ToString());
					if (MessageBox.Show(commonDefs.main_form, message, LordaLix.Properties.MyResources.BackwardsCompatibilityCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						return true;
					}
					return false;
				}
			}
			return true;
		}

		//serve a toccare 3 oggetti: project root, cfg obj node, cfg log node
		public static XmlNode RenameNode(XmlNode node, string qualifiedName)
		{
			if (node.NodeType == XmlNodeType.Element)
			{
				XmlElement oldElement = (XmlElement)node;
				XmlElement newElement = node.OwnerDocument.CreateElement(qualifiedName);

				while (oldElement.HasAttributes)
					newElement.SetAttributeNode(oldElement.RemoveAttributeNode(oldElement.Attributes[0]));

				while (oldElement.HasChildNodes)
					newElement.AppendChild(oldElement.FirstChild);

				if (oldElement.ParentNode != null)
					oldElement.ParentNode.ReplaceChild(newElement, oldElement);

				return newElement;
			}

			return null;
		}

		//funzione per rinominare un progetto
		private void buttonRinomina_Click(object sender, EventArgs e)
		{
			int myindex = this.dataGridView1.SelectedRows.Count > 0 ? this.dataGridView1.SelectedRows[0].Index : -1;

			if (myindex != -1)
			{
				DataGridViewRow row = this.dataGridView1.Rows[myindex];

				string name = Convert.ToString(row.Cells["dgv_name"].Value);
				string comments = Convert.ToString(row.Cells["dgv_comments"].Value);
				string directory = Convert.ToString(row.Cells["dgv_directory"].Value);
			}
		}


		////variabili
		String fileName;
		private int lastSortColIndex;
		private string lastSortColName;
		private SortOrder lastSortOrder;
		private System.Windows.Forms.TextBox SearchTextBox;
		private bool _rowsChanged;
		private IEnumerable<DataGridViewCell> _cells;

		#region Campo dati
		private System.Windows.Forms.Button OpenButton;
		private System.Windows.Forms.Button removeBtn;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Collections.Hashtable projects;
		public String cfgPath;
		public String previousCfgPath;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button importa;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button buttonRinomina;
		private System.ComponentModel.BackgroundWorker ImportBackWorker;
		private Form1 mainForm;
		private WaitDialog wait;
		private string project_Name;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn dgv_name;
		private DataGridViewTextBoxColumn dgv_lastUpdate;
		private DataGridViewTextBoxColumn dgv_comments;
		private DataGridViewTextBoxColumn dgv_directory;
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Codice generato da Progettazione Windows Form
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Open));
			this.OpenButton = new System.Windows.Forms.Button();
			this.removeBtn = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.importa = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.buttonRinomina = new System.Windows.Forms.Button();
			this.ImportBackWorker = new System.ComponentModel.BackgroundWorker();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dgv_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgv_lastUpdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgv_comments = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgv_directory = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// OpenButton
			// 
			this.OpenButton.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.OpenButton, "OpenButton");
			this.OpenButton.Name = "OpenButton";
			this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
			// 
			// removeBtn
			// 
			resources.ApplyResources(this.removeBtn, "removeBtn");
			this.removeBtn.Name = "removeBtn";
			this.removeBtn.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// importa
			// 
			this.importa.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.importa, "importa");
			this.importa.Name = "importa";
			this.importa.UseVisualStyleBackColor = false;
			this.importa.Click += new System.EventHandler(this.importa_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// buttonRinomina
			// 
			resources.ApplyResources(this.buttonRinomina, "buttonRinomina");
			this.buttonRinomina.Name = "buttonRinomina";
			this.buttonRinomina.Click += new System.EventHandler(this.buttonRinomina_Click);
			// 
			// ImportBackWorker
			// 
			this.ImportBackWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportBackWorker_DoWork);
			this.ImportBackWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportBackWorker_RunWorkerCompleted);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dgv_name,
			this.dgv_lastUpdate,
			this.dgv_comments,
			this.dgv_directory});
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			// 
			// dgv_name
			// 
			this.dgv_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dgv_name.FillWeight = 140F;
			this.dgv_name.Frozen = true;
			resources.ApplyResources(this.dgv_name, "dgv_name");
			this.dgv_name.Name = "dgv_name";
			this.dgv_name.ReadOnly = true;
			// 
			// dgv_lastUpdate
			// 
			this.dgv_lastUpdate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgv_lastUpdate.FillWeight = 60F;
			resources.ApplyResources(this.dgv_lastUpdate, "dgv_lastUpdate");
			this.dgv_lastUpdate.Name = "dgv_lastUpdate";
			this.dgv_lastUpdate.ReadOnly = true;
			// 
			// dgv_comments
			// 
			this.dgv_comments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgv_comments.FillWeight = 150F;
			resources.ApplyResources(this.dgv_comments, "dgv_comments");
			this.dgv_comments.Name = "dgv_comments";
			this.dgv_comments.ReadOnly = true;
			// 
			// dgv_directory
			// 
			this.dgv_directory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.dgv_directory, "dgv_directory");
			this.dgv_directory.Name = "dgv_directory";
			this.dgv_directory.ReadOnly = true;
			// 
			// SearchTextBox
			// 
			this.SearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SearchTextBox.ForeColor = System.Drawing.SystemColors.WindowFrame;
			resources.ApplyResources(this.SearchTextBox, "SearchTextBox");
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
			this.SearchTextBox.Enter += SearchTextBox_Enter;
			this.SearchTextBox.Leave += SearchTextBox_Leave;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.Image = global::LordaLix.Properties.Resources.Search_16x;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// Open
			// 
			this.AcceptButton = this.OpenButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.button3;
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.SearchTextBox);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.buttonRinomina);
			this.Controls.Add(this.importa);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.removeBtn);
			this.Controls.Add(this.OpenButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "Open";
			this.ShowInTaskbar = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Codice generato da Progettazione Windows Form
	}
}
