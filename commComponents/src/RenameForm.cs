/*
 * Modal dialog for editing a name and a comment, in one of two modes chosen by the constructor. In
 * snapshot mode it only checks the new name against sibling folders in the given directory and
 * hands the values back. In project mode the button handler can rewrite the comments attribute of
 * the project's cfg.xml, move the project folder to the new name and rebuild cfg.xml with a root
 * element named after it. It reports what happened through the dialog result. The nested activator
 * class creates the form through a window factory, shows it and copies the chosen values back to
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace commComponents
{
	public class RenameForm : Form
	{
		private TextBox titleTextBox;
		private Button mainButton;
		private Label titleLabel;
		private Label commentsLabel;
		private TextBox commentTextBox;
		private Container components;

		private const string PROJECT_FILE = "cfg.xml";

		/// <summary>
		/// Set only in project mode; when true, the user must confirm a rename and the close
		/// callback gets a chance to stop it.
		/// </summary>
		private bool _isProjectCurrentlyOpened;

		private ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));

		/// <summary>
		/// In snapshot mode this holds the starting name until a valid one is accepted, and the
		/// duplicate check compares against it; in project mode each click overwrites it with the
		/// text box contents.
		/// </summary>
		private string _newTitle = string.Empty;

		private string _newComment = string.Empty;

		/// <summary>
		/// Project mode only: this and _previousComment keep the starting values, which are
		/// compared with the edited ones to decide what to save.
		/// </summary>
		private string _previousName;

		/// <summary>
		/// Snapshot mode: the folder holding the snapshots. Project mode: the project folder
		/// itself, replaced by the new path after a successful move and exposed through
		/// ProjectDirectoryPath.
		/// </summary>
		private string _currentProjectDirectoryPath;

		private string _previousComment;

		/// <summary>
		/// Picks which branch mainButton_Click runs; it is true only through the three-argument
		/// constructor.
		/// </summary>
		private bool _isSnapshots;

		/// <summary>
		/// Called with false before an opened project is moved; a true result cancels the rename
		/// and leaves the dialog open.
		/// </summary>
		private Func<bool, bool> _abortCloseOfCurrentLoadedProjectFunction;

		private RenameForm()
		{
			InitializeComponent();
			UpdateForLanguage();
			// Starting at None lets FormClosing tell a close that no handler resolved from one
			// that set a result.
			DialogResult = DialogResult.None;
		}

		public RenameForm(string title, string comment, string snapshotsDirectory) : this()
		{
			titleTextBox.Text = title;
			SelectedTitle = title;
			commentTextBox.Text = comment;
			SelectedComment = comment;

			_currentProjectDirectoryPath = snapshotsDirectory;
			_isSnapshots = true;
		}

		public RenameForm(string title, string comment, string projectDirectoryPath, bool isProjectCurrentlyOpened, Func<bool, bool> abortCloseOfCurrentLoadedProjectAction) : this()
		{
			titleTextBox.Text = title;
			_previousName = title;
			commentTextBox.Text = comment;
			_previousComment = comment;

			_currentProjectDirectoryPath = projectDirectoryPath;
			 _isProjectCurrentlyOpened = isProjectCurrentlyOpened;
			_abortCloseOfCurrentLoadedProjectFunction = abortCloseOfCurrentLoadedProjectAction;

			// Focus starts on the button rather than on the name box.
			this.ActiveControl = mainButton;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameForm));
			titleTextBox = new TextBox();
			mainButton = new Button();
			titleLabel = new Label();
			commentsLabel = new Label();
			commentTextBox = new TextBox();
			SuspendLayout();

			resources.ApplyResources(titleTextBox, "titleTextBox");
			titleTextBox.BackColor = Color.WhiteSmoke;
			titleTextBox.ForeColor = Color.FromArgb(75, 88, 110);
			titleTextBox.Name = "titleTextBox";
			titleTextBox.KeyPress += titleTextBox_KeyPress;

			resources.ApplyResources(mainButton, "mainButton");
			mainButton.Image = Properties.Resources.Ok_16px;
			mainButton.Name = "mainButton";
			mainButton.Click += mainButton_Click;

			resources.ApplyResources(titleLabel, "titleLabel");
			titleLabel.ForeColor = SystemColors.ControlText;
			titleLabel.Name = "titleLabel";

			resources.ApplyResources(commentsLabel, "commentsLabel");
			commentsLabel.ForeColor = SystemColors.ControlText;
			commentsLabel.Name = "commentsLabel";

			commentTextBox.AcceptsReturn = true;
			resources.ApplyResources(commentTextBox, "commentTextBox");
			commentTextBox.BackColor = Color.WhiteSmoke;
			commentTextBox.ForeColor = Color.FromArgb(75, 88, 110);
			commentTextBox.Name = "commentTextBox";

			AcceptButton = mainButton;
			resources.ApplyResources(this, "$this");
			BackColor = SystemColors.Control;
			Controls.Add(commentTextBox);
			Controls.Add(commentsLabel);
			Controls.Add(titleLabel);
			Controls.Add(mainButton);
			Controls.Add(titleTextBox);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			Name = "RenameForm";
			ShowInTaskbar = false;
			FormClosing += RenameForm_FormClosing;
			ResumeLayout(false);
			PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public string SelectedTitle
		{
			get
			{
				return _newTitle;
			}
			set
			{
				_newTitle = value;
			}
		}

		public string SelectedComment
		{
			get
			{
				return _newComment;
			}
			set
			{
				_newComment = value;
			}
		}

		public string ProjectDirectoryPath
		{
			get
			{
				return _currentProjectDirectoryPath;
			}
		}

		/// <summary>
		/// Replaces the resource-applied texts of the caption and both labels with strings looked
		/// up for the current UI culture.
		/// </summary>
		public void UpdateForLanguage()
		{
			this.Text = _resourceManager.GetString("Rename", System.Threading.Thread.CurrentThread.CurrentUICulture);

			titleLabel.Text = _resourceManager.GetString("Name", System.Threading.Thread.CurrentThread.CurrentUICulture);
			commentsLabel.Text = _resourceManager.GetString("Comments", System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		/// <summary>
		/// On the first failing rule it shows a message and returns with DialogResult still None,
		/// so the dialog stays open; on success it stores both texts and sets OK.
		/// </summary>
		public void RenameSnapshotsMainButtonClick()
		{
			string newTitle = titleTextBox.Text;
			string newComment = commentTextBox.Text;

			// A blank name is refused, and so is any name whose first three letters are "xml" in
			// any case, e.g. "XmlLog"; "xm" passes because the length guard stops Substring from
			// throwing on short names.
			if (string.IsNullOrWhiteSpace(newTitle))
			{
				string content = _resourceManager.GetString("NameEmpty", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else if (newTitle.Length > 2 && newTitle.Substring(0, 3).ToLower() == "xml")
			{
				string content = _resourceManager.GetString("XmlInName", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// check if already a project with new name exist
			if (newTitle != _newTitle && Directory.Exists(_currentProjectDirectoryPath + Path.DirectorySeparatorChar + newTitle))
			{
				string content = _resourceManager.GetString("ProjectNameAlreadyExist", System.Threading.Thread.CurrentThread.CurrentUICulture);
				content = string.Format(content, newTitle);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// An unchanged name skips the folder check above because _newTitle still holds the
			// starting name, so its own existing folder does not block it.
			_newTitle = newTitle;
			_newComment = newComment;
			// On a modal form a non-None result ends the dialog; mainButton_Click also calls
			// Close.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Static entry points; each builds the form through the shared factory with an argument
		/// array laid out like the parameters of one public constructor.
		/// </summary>
		public static class RenameFormActivator
		{
			/// <summary>
			/// On return the ref arguments hold any edited name or comment, and any change forces
			/// OK whatever the dialog itself returned.
			/// </summary>
			public static DialogResult ShowRenameDialog(Form ownerInstance, ref string selectedTitle, ref string selectedComment, string projectDirectoryPath)
			{
				RenameForm ren = _winFactoryManager.CreateNewWindow<RenameForm>(ownerInstance, new object[] { selectedTitle, selectedComment, projectDirectoryPath });
				DialogResult result = ren.ShowDialog();

				if (selectedTitle != ren.SelectedTitle || selectedComment != ren.SelectedComment)
				{
					if (selectedTitle != ren.SelectedTitle)
					{
						selectedTitle = ren.SelectedTitle;
					}
					if (selectedComment != ren.SelectedComment)
					{
						selectedComment = ren.SelectedComment;
					}
					result = DialogResult.OK;
				}

				return result;
			}

			/// <summary>
			/// The out values are filled whatever the result, so the result must be checked before
			/// using them; after a move the directory path is the new folder.
			/// </summary>
			public static DialogResult ShowRenameDialog(Form ownerInstance, string projectDirectoryPath, string projectName, string projectComment, bool isProjectCurrentlyOpened, Func<bool, bool> abortCloseOperationOnCurrentLoadedProject, out string newProjectName, out string newProjectDescription, out string newProjectDirectoryPath)
			{
				var args = new object[] { projectName, projectComment, projectDirectoryPath, isProjectCurrentlyOpened, abortCloseOperationOnCurrentLoadedProject };
				RenameForm ren = _winFactoryManager.CreateNewWindow<RenameForm>(ownerInstance, args);
				DialogResult result = ren.ShowDialog();

				newProjectName = ren.SelectedTitle;
				newProjectDescription = ren.SelectedComment;
				newProjectDirectoryPath = ren.ProjectDirectoryPath;

				return result;
			}

			private static WinFactoryManager _winFactoryManager = new WinFactoryManager();
		}

		public bool ClosedFromMainButton { get; private set; }

		/// <summary>
		/// Project mode: validate the name, refuse a name taken by a sibling folder, save a changed
		/// comment into cfg.xml (result No), then for a changed name confirm, ask the close
		/// callback, move the folder and rebuild cfg.xml (result Yes). Ignore marks a click with
		/// nothing changed.
		/// </summary>
		private void mainButton_Click(object sender, EventArgs e)
		{
			if (_isSnapshots)
			{
				RenameSnapshotsMainButtonClick();
				// A failed validation leaves the result None, so the dialog stays open for another
				// try.
				if (DialogResult == DialogResult.OK)
				{
					Close();
					return;
				}
				return;
			}

			_newTitle = titleTextBox.Text;
			_newComment = commentTextBox.Text;

			if (string.IsNullOrWhiteSpace(_newTitle))
			{
				string content = _resourceManager.GetString("NameEmpty", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			else if (_newTitle.Length > 2 && _newTitle.Substring(0, 3).ToLower() == "xml")
			{
				string content = _resourceManager.GetString("XmlInName", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			bool isNameModified = _previousName != _newTitle;
			// The new folder is a sibling of the current one; e.g. C:\Work\Alpha renamed to Beta
			// gives C:\Work\Beta.
			string newProjectDirectoryPath = Path.GetDirectoryName(_currentProjectDirectoryPath) + Path.DirectorySeparatorChar + _newTitle;

			// check if already a project with new name exist
			if (isNameModified && newProjectDirectoryPath != _currentProjectDirectoryPath && Directory.Exists(newProjectDirectoryPath))
			{
				string content = _resourceManager.GetString("ProjectNameAlreadyExist", System.Threading.Thread.CurrentThread.CurrentUICulture);
				content = string.Format(content, _newTitle);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			bool isCommentsModified = _previousComment != _newComment;
			// When the comment changed and cfg.xml exists, only the root comments attribute is
			// rewritten here, before any rename; a rename below writes the comment again into the
			// rebuilt file.
			if (isCommentsModified && !String.IsNullOrEmpty(_currentProjectDirectoryPath))
			{
				string projectFilePath = Path.Combine(_currentProjectDirectoryPath, PROJECT_FILE);
				if (File.Exists(projectFilePath))
				{
					XmlDocument doc = new XmlDocument();
					// A null resolver stops Load from fetching external resources such as a DTD.
					doc.XmlResolver = null;
					doc.Load(projectFilePath);
					doc.DocumentElement.SetAttribute("comments", _newComment);
					doc.Save(projectFilePath);
					DialogResult = DialogResult.No;
				}
			}

			if (isNameModified && !String.IsNullOrEmpty(_currentProjectDirectoryPath))
			{
				DialogResult msgResult;
				// Renaming an opened project needs the user's consent; Cancel returns with
				// whatever result the comment save already set.
				if (_isProjectCurrentlyOpened)
				{
					string content = _resourceManager.GetString("AcceptRenameMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
					string title = _resourceManager.GetString("Rename", System.Threading.Thread.CurrentThread.CurrentUICulture);
					msgResult = MessageBox.Show(this, content, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					if (msgResult == DialogResult.Cancel)
					{
						return;
					}
				}
				else
				{
					msgResult = DialogResult.OK;
				}

				if (msgResult == DialogResult.OK)
				{
					if (_isProjectCurrentlyOpened)
					{
						// With no callback the invocation yields null, which does not stop the
						// move.
						bool? result = _abortCloseOfCurrentLoadedProjectFunction?.Invoke(false);
						if (result == true)
						{
							return;
						}
					}

					// Revisar accesibilidad del folder, si alguien lo esta usando en este momento.
					try
					{
						// Fails if the title is not a valid XML name, the folder is in use or the
						// target exists. The dialog then stays open with the folder unmoved.
						XmlConvert.VerifyName(_newTitle);
						Directory.Move(_currentProjectDirectoryPath, newProjectDirectoryPath);
					}
					catch (Exception renameEx)
					{
						string content = _resourceManager.GetString("NoActionPerformed", System.Threading.Thread.CurrentThread.CurrentUICulture);
						content += Environment.NewLine + renameEx.Message;
						string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
						MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// From here on ProjectDirectoryPath reports the moved folder.
					_currentProjectDirectoryPath = newProjectDirectoryPath;

					// Without a config file there is nothing to rewrite.
					if (!File.Exists(newProjectDirectoryPath + Path.DirectorySeparatorChar + PROJECT_FILE))
					{
						DialogResult = DialogResult.Yes;
						Close();
						return;
					}

					XmlDocument oldProject = new XmlDocument();
					oldProject.XmlResolver = null;
					oldProject.Load(newProjectDirectoryPath + Path.DirectorySeparatorChar + PROJECT_FILE);

					XmlDocument newProject = new XmlDocument();
					newProject.Schemas = oldProject.Schemas;
					// The root element takes the new name, which is why the name has to pass
					// XmlConvert.VerifyName before the folder is moved.
					XmlElement newElement = newProject.CreateElement(_newTitle);

					// The old root's attributes and deep copies of its child nodes are carried
					// over; ImportNode is needed because nodes cannot be appended to a different
					// document.
					foreach (XmlAttribute attribute in oldProject.DocumentElement.Attributes)
					{
						newElement.SetAttribute(attribute.Name, attribute.Value);
					}

					foreach (XmlNode node in oldProject.DocumentElement.ChildNodes)
					{
						XmlNode importedNode = newProject.ImportNode(node, true);
						newElement.AppendChild(importedNode);
					}

					newProject.AppendChild(newElement);

					// These are set after the copy so they override the old values.
					newProject.DocumentElement.SetAttribute("projname", _newTitle);
					newProject.DocumentElement.SetAttribute("comments", _newComment);

					newProject.Save(newProjectDirectoryPath + Path.DirectorySeparatorChar + PROJECT_FILE);
					DialogResult = DialogResult.Yes;
				}
			}

			// Reached with neither value changed; a rename stopped by the callback or a failed
			// move has already returned.
			if (!isNameModified && !isCommentsModified)
			{
				string content = _resourceManager.GetString("NoActionPerformed", System.Threading.Thread.CurrentThread.CurrentUICulture);
				string title = _resourceManager.GetString("RenameException", System.Threading.Thread.CurrentThread.CurrentUICulture);
				MessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				DialogResult = DialogResult.Ignore;
			}
			Close();
		}

		/// <summary>
		/// Filters each typed character: control keys such as Backspace pass, a digit at the start
		/// is refused, and characters the path validator rejects are dropped with a beep, except a
		/// space, which becomes an underscore.
		/// </summary>
		private void titleTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsControl(e.KeyChar))
			{
				e.Handled = false;
				return;
			}

			// no allow initial number, because the parser language
			if (titleTextBox.SelectionStart == 0 && int.TryParse(e.KeyChar.ToString(), out var simpleNumber))
			{
				e.Handled = true;
				return;
			}

			char[] illegalCharactersFound;
			if (new FileSystemFilePathValidator(true, true, e.KeyChar.ToString(), new char[] { '\b' }).IsValid(out string errorReport, out illegalCharactersFound) == false)
			{
				System.Media.SystemSounds.Hand.Play();
				// Example: with text "ab" and the caret at 1, typing a space gives "a_b" with the
				// caret at 2; at the end of the text the underscore is appended.
				if (e.KeyChar == ' ')
				{
					if (titleTextBox.SelectionStart == titleTextBox.Text.Length)
					{
						titleTextBox.Text += '_';
						titleTextBox.SelectionStart = titleTextBox.Text.Length;
						titleTextBox.SelectionLength = 0;
						e.Handled = true;
					}
					else
					{
						var currentcaretInitialPosition = titleTextBox.SelectionStart;
						var currentcaretLenght = titleTextBox.SelectionLength;
						var initialNameString = titleTextBox.Text;
						var resultInsert = initialNameString.Insert(currentcaretInitialPosition, "_");
						titleTextBox.Text = resultInsert;
						titleTextBox.SelectionStart = currentcaretInitialPosition + 1;
						// Selected text is kept, not replaced, and the selection length is
						// restored after the caret moves past the underscore.
						titleTextBox.SelectionLength = currentcaretLenght;
						e.Handled = true;
					}
					return;
				}

				e.Handled = true;
			}
		}

		/// <summary>
		/// Any close that did not set a result, such as the title-bar close box, reports Abort.
		/// </summary>
		private void RenameForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.None)
			{
				DialogResult = DialogResult.Abort;
			}
		}
	}
}
