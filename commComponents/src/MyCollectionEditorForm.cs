/*
 * Edits a list of objects of one runtime type, in a tree of items beside a PropertyGrid for the
 * selected item. The caller fills my_list and sets the type, the parent and the optional text and
 * export delegates, then calls populateTree or SetItemsInList and shows the form. Each tree node's
 * Tag holds one item. Add, remove, move, import and grid edits act only on the tree, and the OK
 * handler copies the node tags back into my_list in tree order. Items are reached by reflection
 * through optional members: the "index" and "parent" properties, the "propEditorRefresh" field,
 * and the "updateProperties", "init" and "updateAfterSystemLoadFinished" methods.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using UndoMethods;
using Utils;

namespace commComponents
{
	public class MyCollectionEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bound to PropertyGridRefresh in the constructor and handed to every added or imported
		/// item through setObjRefreshDelegate, so an item can ask the grid to redraw.
		/// </summary>
		public d_Refresh propEditorRefresh;
		
		//delegate for refresh myCollectionEditorForm elements after a change
		private delegate void d_refresh();
		
		/// <summary>
		/// -1 means no limit; otherwise add and import are refused once the tree holds this many
		/// nodes.
		/// </summary>
		public int max_elements = -1;
		
		/// <summary>
		/// Lista finale di elementi, grezza senza titoli delle categorie
		/// </summary>
		public IList my_list;
		
		/// <summary>
		/// Used to create new items and for every reflection lookup, so SetObjType must be called
		/// before items are added, imported, selected or counted.
		/// </summary>
		private Type obj_type;
		/// <summary>
		/// Written into the "parent" property of each added or imported item.
		/// </summary>
		private object parent_obj;
		
		/// <summary>
		/// Delegato per prendere il testo rappresentativo dell'oggetto
		/// </summary>
		public delegate string getTextDelegate(object obj);
		
		/// <summary>
		/// When null, node labels fall back to the item's type name.
		/// </summary>
		public MyCollectionEditorForm.getTextDelegate getTextDel;
		
		/// <summary>
		/// Elemento di PropertyGrid per vedere i dettagli
		/// </summary>
		private PropertyGrid propertyGrid;
		
		public delegate XmlNode getXmlForExportDelegate(IList ls, XmlNode nd);
		
		/// <summary>
		/// Receives a list of the current items and an "Elements" element carrying the type name,
		/// and returns the node saved as the document root; export does nothing while this is null.
		/// </summary>
		public MyCollectionEditorForm.getXmlForExportDelegate getXmlForExport;
		
		private Label label1;
		private Label label2;
		private Button addButton;
		private Button removeButton;
		private Button annullaButton;
		private Button okButton;
		
		/// <summary>
		/// Albero per selezionare l'oggetto da modificare
		/// </summary>
		private TreeView treeView1;
		
		private SplitContainer splitContainer1;
		
		private Button buttonUp;
		
		private Button buttonDown;
		
		private Button exportBtn;
		
		private Button importBtn;
		
		private OpenFileDialog openFileDialog1;
		
		private SaveFileDialog saveFileDialog1;
		
		public MyCollectionEditorForm()
		{
			InitializeComponent();
			// Items named "SysSonosPlayerExt" are constructed with the tree's node collection as
			// their argument, so they receive the same collection the form adds nodes to.
			StartPosition=FormStartPosition.CenterScreen;
			
			propEditorRefresh=new d_Refresh(PropertyGridRefresh);
			
			//Setting less intrusive font if avaiable (aliasing is better)
			if(Utilities.IsFontInstalled(this, "Arial Unicode MS"))
				Font=new Font("Arial Unicode MS",Font.Size);
			Utilities.UpdateFont(this);
			
			// Import and export stay hidden until ShowImportExportBtn is called.
			importBtn.Visible=false;
			exportBtn.Visible=false;
			
			// Starts as Cancel, so closing by any path other than OK reports Cancel to the caller.
			DialogResult=System.Windows.Forms.DialogResult.Cancel;
		}
		
		public void ShowImportExportBtn()
		{
			importBtn.Visible=true;
			exportBtn.Visible=true;
		}
		
		//-------------------------------------------------------------
		
		/// <summary>
		/// Imposta il tipo degli oggetti da visualizzare
		/// </summary>
		/// <param name="obj">
		/// Tipo da visualizzare
		/// </param>
		public void SetObjType(Type obj)
		{obj_type=obj;}
		
		/// <summary>
		/// Imposta l'oggetto al quale apartengono gli elementi visualizzati
		/// </summary>
		/// <param name="obj">
		/// Oggetto degli elementi
		/// </param>
		public void SetObjParent(object obj)
		{parent_obj=obj;}
		
		/// <summary>
		/// Visualizza tutti gli elementi nella collection nella tree
		/// </summary>
		public void populateTree()
		{
			// Labels are the 1-based position, a dash and the item text, so the third item reads
			// "3-" plus its text.
			treeView1.Nodes.Clear();
			foreach(object o in my_list)
			{
				  int numero = treeView1.Nodes.Count;
				  TreeNode tnod=new TreeNode((numero+1).ToString()+"-"+getText(o));
				  tnod.Tag=o;
				  treeView1.Nodes.Add(tnod);
			}
		}
		
		/// <summary>
		/// Visualizza tutti gli elementi nella lista
		/// </summary>
		/// <param name="list">
		/// Lista senza le intestazioni da visualizzare
		/// </param>
		public void SetItemsInList(IList list)
		{
			// Works like populateTree but reads the given list instead of my_list, which stays
			// unchanged until OK.
			treeView1.Nodes.Clear();
			foreach(object o in list)
			{
				  int numero=treeView1.Nodes.Count;
				  TreeNode tnod=new TreeNode((numero+1).ToString()+"-"+getText(o));
				  tnod.Tag=o;
				  treeView1.Nodes.Add(tnod);
			}
		}
		
		/// <summary>
		/// Makes Tab and Shift+Tab step through property rows or tree nodes instead of moving focus
		/// to the next control, returning true whenever the key was used here.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool tabUp=keyData==Keys.Tab;
			bool tabDown=keyData==(Keys.Shift|Keys.Tab);
			
			//if the property grid contains the focus, tab may be used for switching properties in the property grid instead of closing the window
			if(tabUp)
			{
				if(propertyGrid.ContainsFocus)
				{
					//get the select control of the property grid
					Control c=FindFocusedControl(this.propertyGrid);
					if(c!=null)
					{
						//if the active control in the property grid is pointing to rows rather than the value in the third column
						if(c.GetType().BaseType!=typeof(Control))
						{
							//change index of selected property row
							if(SelectNextPropertyGridItem(true))
							{
								return true;
							}
						}
					}
				}
				else
				{
					if(treeView1.ContainsFocus&&treeView1.SelectedNode!=null)
					{
						TreeNode tN=null;
						tN=treeView1.SelectedNode.NextVisibleNode;
						if(tN!=null)
						{
							// When the next visible node sits at a shallower level, selection
							// wraps to the first child of the current node's parent.
							if(tN.Level<treeView1.SelectedNode.Level)
							{
								tN=treeView1.SelectedNode.Parent.FirstNode;
								treeView1.SelectedNode=tN;
								return true;
							}
							else
							{
								treeView1.SelectedNode=tN;
								return true;
							}
						}
						else
						{
							// No further node, so the key is reported as not handled here.
							return false;
						}
					}
				}
			}
			else if(tabDown)
			{
				if(propertyGrid.ContainsFocus)
				{
					//get the select control of the property grid
					Control c=FindFocusedControl(this.propertyGrid);
					if(c!=null)
					{
						//if the active control in the property grid is pointing to rows rather than the value in the third column
						if(c.GetType().BaseType!=typeof(Control))
						{
							//change index of selected property row
							if(SelectNextPropertyGridItem(false))
							{
								return true;
							}
						}
					}
				}
				else
				{
					if(treeView1.ContainsFocus&&treeView1.SelectedNode!=null)
					{
						TreeNode tN=null;
						tN=treeView1.SelectedNode.PrevVisibleNode;
						if(tN!=null)
						{
							if(tN.Level<treeView1.SelectedNode.Level)
							{
								tN=treeView1.SelectedNode.Parent.FirstNode;
								treeView1.SelectedNode=tN;
								return true;
							}
							else
							{
								treeView1.SelectedNode=tN;
								return true;
							}
						}
						else
						{
							return false;
						}
					}
				}
			}
			
			return base.IsInputKey(keyData);
		}
		
		/// <summary>
		/// Climbs to the grid's root item, flattens the visible property rows in display order and
		/// moves one step. At either end it returns false so Tab falls through: with 4 rows and the
		/// last one (index 3) selected, moving forward gives 4, which is not below 4, so it returns
		/// false. A selection that is missing from the list gives index -1, so moving forward lands
		/// on the first row.
		/// </summary>
		private bool SelectNextPropertyGridItem(bool increase)
		{
			GridItem prev=propertyGrid.SelectedGridItem;
			if(prev==null)
				return false;
			
			//walk through the tree to the root item for the grid
			GridItem root=prev;
			for(;root.GridItemType!=GridItemType.Root;root=root.Parent)
			{}
			
			//get all browsable properties within the tree
			List<GridItem> gridItems=new List<GridItem>();
			FindPropertyGridItems(root, gridItems);
			
			//set the selected item in the grid to the next one in the collection
			int idx=gridItems.IndexOf(prev);
			if(increase)
			{
				idx++;
				if(idx<gridItems.Count)
				{
					propertyGrid.SelectedGridItem=gridItems[idx];
					return true;
				}
				else
					return false;
			}
			else
			{
				idx--;
				if(idx>=0)
				{
					propertyGrid.SelectedGridItem=gridItems[idx];
					return true;
				}
				else
					return false;
			}
		}
		
		/// <summary>
		/// Depth-first walk. Root and category items add only their children, a property is added
		/// before its children, and those children are added only when it is expanded, so the list
		/// matches the rows on screen.
		/// </summary>
		private void FindPropertyGridItems(GridItem item, List<GridItem> gridItems)
		{
			switch(item.GridItemType)
			{
				case GridItemType.Category:
				case GridItemType.Root:
					{
						//check its children
						foreach(GridItem child in item.GridItems)
						{
							FindPropertyGridItems(child, gridItems);
						}
						break;
					}
				case GridItemType.Property:
					{
						//browsable properties can be selected, otherwise its a grid utility and isn't relevant
						gridItems.Add(item);
						
						//only want children of expanded properties
						if(item.Expanded)
						{
							foreach(GridItem child in item.GridItems)
							{
								FindPropertyGridItems(child, gridItems);
							}
						}
						break;
					}
				case GridItemType.ArrayValue:
					{
						//nothing to do with these
						break;
					}
			}
		}
		
		/// <summary>
		/// Follows the ActiveControl chain through nested containers to the innermost focused
		/// control. It returns the argument itself when that is not a container, and null when a
		/// container has no active control.
		/// </summary>
		public static Control FindFocusedControl(Control control) 
		{
			ContainerControl container=control as ContainerControl;
			
			while(container!=null) 
			{
				control=container.ActiveControl;
				container=control as ContainerControl;
			}

			return control;
		}
		
		//-------------------------------------------------------------
		
		/// <summary>
		/// Crea un nuovo oggetto di tipo obj_type
		/// </summary>
		/// <param name="t">
		/// A <see cref="Type"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Object"/>
		/// </returns>
		private object GetNewObject(Type t)
		{
			try {
				if(t.Name=="SysSonosPlayerExt")
					return t.GetConstructor(new Type[]{typeof(System.Windows.Forms.TreeNodeCollection)} ).Invoke(new object[]{this.treeView1.Nodes});
				else
					return t.GetConstructor(Type.EmptyTypes).Invoke(new object[] {});
			}
			catch {
				return null;
			}
		}
		
		private void addButton_Click(object sender, System.EventArgs e)
		{
			if(max_elements==-1||treeView1.Nodes.Count<max_elements)
			{
				//Crea nuovo elemento da aggiungere all'elenco
				object obj=GetNewObject(obj_type);
				if(obj==null) return;
				
				// The refresh delegate, index and parent are set before the label is built, so
				// getText already sees them.
				setObjRefreshDelegate(obj,propEditorRefresh);
				
				//Gli imposto l'indice
				setObjIndex(obj,getNextAvailableIndex());
				
				//Gli imposta il parent
				setObjParent(obj,parent_obj);
				
				//Memorizza il nuovo elemento nell'elenco
				int numero=treeView1.Nodes.Count;
				TreeNode tnod=new TreeNode((numero+1).ToString()+"-"+getText(obj));
				tnod.Tag=obj;
				treeView1.Nodes.Add(tnod);
			}
			else
				MessageBox.Show(Resources.strings.CollectionMaxNumberReached,Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		
		/// <summary>
		/// Returns -1 when the type has no "index" property or its value does not parse as an int.
		/// </summary>
		private int getObjIndex(object obj)
		{
			PropertyInfo pi=obj_type.GetProperty("index");
			if(pi!=null)
			{
				int i;
				if(int.TryParse(pi.GetValue(obj,null).ToString(),out i))
					return i;
				else
					return -1;
			}
			else
				return -1;
		}
		
		private void setObjIndex(object obj, int val)
		{
			PropertyInfo pi=obj_type.GetProperty("index");
			if(pi!=null)
			{
				pi.SetValue(obj,val,null);
			}
		}
		
		private void setObjParent(object obj, object parent)
		{
			PropertyInfo pi=obj_type.GetProperty("parent");
			if(pi!=null)
			{
				pi.SetValue(obj,parent,null);
			}
		}
		
		private void setObjRefreshDelegate(object obj, d_Refresh del)
		{
			FieldInfo pi=obj_type.GetField("propEditorRefresh");
			if(pi!=null)
			{
				pi.SetValue(obj,del);
			}
		}
		
		private void refreshPropertyGridElements(object obj)
		{
			MethodInfo pi=obj_type.GetMethod("updateProperties");
			if(pi!=null)
			{
				pi.Invoke(obj,null);
			}
		}
		
		/// <summary>
		/// Restituisce l'indice successivo al massimo tra quelli memorizzati
		/// </summary>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		private int getNextAvailableIndex()
		{
			// One more than the highest index among the tree items. Indexes 0, 2 and 5 give 6, and
			// an empty tree gives 0. Removing or moving items does not renumber them.
			int index=-1;
			foreach(TreeNode tN in treeView1.Nodes)
			{
				int i=getObjIndex(tN.Tag);
				if(i>index) index=i;
			}
			return index+1;
		}
		
		private string getText(object obj)
		{
			if(getTextDel!=null) return getTextDel(obj);
			return obj.GetType().ToString();
		}
		
		/// <summary>
		/// Clears and refills the caller's list object itself rather than a copy, in the order
		/// shown in the tree.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			my_list.Clear();
			foreach(TreeNode tN in treeView1.Nodes)
			{
				my_list.Add(tN.Tag);
			}
			DialogResult=System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A new selection shows that item in the grid; the grid's SelectedObjectsChanged
			// handler then runs as well.
			propertyGrid.SelectedObject = treeView1.SelectedNode.Tag;
			PropertyGridRefresh();
		}
		
		private void propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The label is rebuilt from the node's position, because a grid edit may change the
			// text the delegate returns.
			treeView1.SelectedNode.Text = (treeView1.SelectedNode.Index+1).ToString()+"-"+getText(treeView1.SelectedNode.Tag);
			PropertyGridRefresh();
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode!=null)
				treeView1.Nodes.Remove(treeView1.SelectedNode);
			
			// All labels are renumbered so the prefixes stay consecutive after a removal, for
			// example "1-", "2-", "3-" becomes "1-", "2-".
			foreach(TreeNode tN in treeView1.Nodes)
			{
				tN.Text=(tN.Index+1).ToString()+"-"+getText(tN.Tag);
			}
		}

		private void annullaButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Refresh property grid
		/// </summary>
		public void PropertyGridRefresh()
		{
			// Calls that arrive from another thread are posted to the grid's UI thread with
			// BeginInvoke and run later; calls on the UI thread refresh at once.
			if(propertyGrid.InvokeRequired)
			{
				propertyGrid.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
			}
			else
			{
				invokePropertyGridRefresh();
			}
		}
		
		/// <summary>
		/// Refreshes the propertyGrid properties
		/// </summary>
		public void invokePropertyGridRefresh()
		{
			// Assigning the current object again makes the grid reread its properties before
			// repainting.
			propertyGrid.SelectedObject=propertyGrid.SelectedObject;
			propertyGrid.Refresh();
		}

		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode!=null)
			{
				TreeNode tN=treeView1.SelectedNode;
				if(tN.Index>0)
				{
					// The node is taken out and put back one place higher, then selected again so
					// the moved item stays in the grid.
					int i=tN.Index-1;
					treeView1.Nodes.Remove(tN);
					treeView1.Nodes.Insert(i,tN);
					treeView1.SelectedNode=tN;
					treeView1.Refresh();
				}
				foreach(TreeNode tNO in treeView1.Nodes)
				{
					tNO.Text=(tNO.Index+1).ToString()+"-"+getText(tNO.Tag);
				}
			}
		}
		
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode!=null)
			{
				TreeNode tN=treeView1.SelectedNode;
				if(tN.Index<treeView1.Nodes.Count-1)
				{
					// Same as moving up, one place lower; the last node is left where it is.
					int i=tN.Index+1;
					treeView1.Nodes.Remove(tN);
					treeView1.Nodes.Insert(i,tN);
					treeView1.SelectedNode=tN;
					treeView1.Refresh();
				}
				foreach(TreeNode tNO in treeView1.Nodes)
				{
					tNO.Text=(tNO.Index+1).ToString()+"-"+getText(tNO.Tag);
				}
			}
		}

		private void propertyGrid_SelectedObjectsChanged(object sender, System.EventArgs e)
		{
			// Gives the newly selected item a chance to update its properties through
			// updateProperties, then redraws the grid.
			if(propertyGrid.SelectedObject!=null) refreshPropertyGridElements(propertyGrid.SelectedObject);
			propEditorRefresh();
		}

		private void importBtn_Click(object sender, System.EventArgs e)
		{
			if(max_elements==-1||treeView1.Nodes.Count<max_elements)
			{
				openFileDialog1.DefaultExt="*.xml";
				openFileDialog1.Filter="List Elements|*.xml|All files (*.*)|*.*";
				openFileDialog1.Title="List elements import";
				openFileDialog1.FileName="";
				if(openFileDialog1.ShowDialog()==DialogResult.OK)
				{
					if(System.IO.File.Exists(openFileDialog1.FileName))
					{
						XmlDocument doc=new XmlDocument();
						// With no resolver, loading does not fetch external DTDs or entities.
						doc.XmlResolver=null;
						try
						{
							doc.Load(openFileDialog1.FileName);
						}
						catch(XmlException)
						{
							// A file that is not well-formed XML ends the import without a
							// message.
							return;
						}
						// The root must be "Elements" with a "Type" attribute equal to
						// obj_type.ToString(), the same string export writes.
						if(doc.DocumentElement.Name=="Elements")
						{
							XmlAttribute attr=doc.DocumentElement.Attributes["Type"];
							if(attr==null) return;
							if(attr.Value==obj_type.ToString())
							{
								// Items are read from the children of the root's first child, one
								// new object per child node.
								foreach(XmlNode nd in doc.DocumentElement.FirstChild.ChildNodes)
								{
									//Crea nuovo elemento da aggiungere all'elenco
									object obj=GetNewObject(obj_type);
									
									setObjRefreshDelegate(obj,propEditorRefresh);

									//Gli imposta il parent
									setObjParent(obj,parent_obj);

									//Initialize the item
									MethodInfo mi=obj_type.GetMethod("init");
									if(mi!=null)
									{
										mi.Invoke(obj,new object[]{nd});
									}

									//Gli imposto l'indice
									setObjIndex(obj,getNextAvailableIndex());

									MethodInfo mi2=obj_type.GetMethod("updateAfterSystemLoadFinished");
									if(mi2!=null)
									{
										mi2.Invoke(obj,null);
									}

									//Memorizza il nuovo elemento nell'elenco
									int numero=treeView1.Nodes.Count;
									TreeNode tnod=new TreeNode((numero+1).ToString()+"-"+getText(obj));
									tnod.Tag=obj;
									treeView1.Nodes.Add(tnod);
								}
							}
						}
					}
				}
			}
			else
				MessageBox.Show(Resources.strings.CollectionMaxNumberReached,Resources.strings.CollectionMaxNumberReachedCaption, MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		
		private void exportBtn_Click(object sender, System.EventArgs e)
		{
			try{
				if(getXmlForExport!=null)
				{
					saveFileDialog1.FileName="list_elements.xml";
					saveFileDialog1.DefaultExt="*.xml";
					saveFileDialog1.Filter="List elements|*.xml|All files (*.*)|*.*";
					saveFileDialog1.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					if(saveFileDialog1.ShowDialog()==DialogResult.OK)
					{
						// The list is a fresh instance of my_list's runtime type holding the
						// tree's current items, so edits not yet confirmed with OK are exported.
						object list=GetNewObject(my_list.GetType());
						foreach(TreeNode tN in treeView1.Nodes)
						{
							((IList)list).Add(tN.Tag);
						}

						XmlDocument doc=new XmlDocument();
						XmlNode elem=doc.CreateElement("Elements");
						((XmlElement)elem).SetAttribute("Type",obj_type.ToString());
						elem=getXmlForExport((IList)list,elem);

						doc.AppendChild(elem);
						// Errors anywhere in this handler are caught and dropped, so a failed
						// export leaves no file and shows no message.
						doc.Save(saveFileDialog1.FileName);
					}
				}
			}
			catch{}
		}
		
		private void MyCollectionEditorForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//if the focus is in a text box, ignore redo/undo
			if(propertyGrid.ContainsFocus)
			{
				// Finds the innermost focused grid control, the same walk FindFocusedControl
				// performs.
				Control c=propertyGrid;
				ContainerControl _c=c as ContainerControl;
				while(_c!=null)
				{
					c=_c.ActiveControl;
					_c=c as ContainerControl;
				}
				if(c!=null)
				{
					// While a text box in the grid has focus, the keys are left to it and the
					// shared undo manager is not called.
					if(c.GetType().BaseType==typeof(TextBox))
					{
						return;		
					}	
				}
			}
			
			if(e.Control)
			{
				if(e.KeyCode==Keys.Z)
				{
					// Ctrl+Z and Ctrl+Y go to the shared UndoRedoManager only when it reports
					// pending collection operations, and the grid is refreshed to show the
					// restored values.
					if(UndoRedoManager.Instance().HasUndoCollectionOperations)
					{
						UndoRedoManager.Instance().Undo();
						PropertyGridRefresh();
					}
				}
				else if(e.KeyCode==Keys.Y)
				{
					if(UndoRedoManager.Instance().HasRedoCollectionOperations)
					{
						UndoRedoManager.Instance().Redo();
						PropertyGridRefresh();	
					}
				}
			}
		}

		/// <summary>
		/// Disposes the designer container's components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary> 
		/// Metodo necessario per il funzionamento della finestra di progettazione. Non modificarne 
		/// il contenuto con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyCollectionEditorForm));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.addButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.annullaButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.exportBtn = new System.Windows.Forms.Button();
			this.importBtn = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.propertyGrid);
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.Name = "treeView1";
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// propertyGrid
			// 
			resources.ApplyResources(this.propertyGrid, "propertyGrid");
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			this.propertyGrid.SelectedObjectsChanged += new System.EventHandler(this.propertyGrid_SelectedObjectsChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// annullaButton
			// 
			resources.ApplyResources(this.annullaButton, "annullaButton");
			this.annullaButton.Name = "annullaButton";
			this.annullaButton.UseVisualStyleBackColor = true;
			this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// exportBtn
			// 
			resources.ApplyResources(this.exportBtn, "exportBtn");
			this.exportBtn.Name = "exportBtn";
			this.exportBtn.UseVisualStyleBackColor = true;
			this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
			// 
			// importBtn
			// 
			resources.ApplyResources(this.importBtn, "importBtn");
			this.importBtn.Name = "importBtn";
			this.importBtn.UseVisualStyleBackColor = true;
			this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// MyCollectionEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.importBtn);
			this.Controls.Add(this.exportBtn);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.annullaButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "MyCollectionEditorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
