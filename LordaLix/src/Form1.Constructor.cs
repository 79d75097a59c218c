using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Microsoft.Win32;
using UIComponents;
using UIComponents.UIGroups;
using ProjectManager.Business;
using sysComponents;
using commComponents;
using Utils;
using LordaLix.Clipboard;
using ServerMgr;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        private int
            UNDO_BUSINESS_MAX_ITEMS = 50; // This affects the count when the limit is reached for Undo collections - when limit is reached we clear and consolidate all in UNDO_MAX_ITEMS  

        private readonly Size UndoControlsMaxSize = new Size(600, 450);
        private bool saveCategoryStateEnabled = true;
        private bool savePropertySelectedEnabled = true;
        private string _rootRegistryPath = "Software\\Elrivex\\ConfiguratorUP";
        private bool _propertyGridHadFocus = true;
        private DateTime _localDistributionExpiresAt = DateTime.MinValue;
        private List<Type> systemTypeTrendDisabled = new List<Type>
        {
            typeof(SysIrrigation),
            typeof(SysEnergyManager),
            typeof(SysGatewayModbus),
            typeof(SysGatewayModbusSlave),
            typeof(SysSecDevice),
            typeof(SysAccessControl),
            typeof(SysDatabase),
            typeof(SysGenericGw),
            typeof(SysLoadModule),
            typeof(SysMatrixVideo),
            typeof(SysMatrixAudio),
            typeof(SysHomeTheater),
            typeof(SysSonosManager),
            typeof(SysIRTrans),
            typeof(SysTVSet),
            typeof(SysXBMCDevice)
        };
        private string last_usr_selected = "";
        private bool viewInLandscape = true;
        private int viewZoomProline = 100;
        private int viewZoomTrendline = 100;
        public Size viewSize = new Size(1024, 768);
        public Size WorkingAreaViewSize = commonDefs.AspectRatio = new Size(1024, 703);
        private int maxSnapSize = 200;
        private int minSnapSize = 1;
        private TextFormatFlags treeFlags = TextFormatFlags.NoPadding;
        private System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(Properties.MyResources));

        public Form1()
        {
            WinFactoryManager = new commComponents.WinFactoryManager();
            SysGenericObj.MainForm = this;
            try
            {
                start_up_time = DateTime.Now;
                var key = Registry.CurrentUser.CreateSubKey(this._rootRegistryPath);
                if (key.GetValue("GUID") != null)
                    my_guid = key.GetValue("GUID").ToString();
                else
                {
                    my_guid = Guid.NewGuid().ToString();
                    key.SetValue("GUID", my_guid);
                }

                if (key.GetValue("LastUse") != null)
                {
                    if (!DateTime.TryParse(key.GetValue("LastUse").ToString(),
                                          System.Globalization.CultureInfo.InvariantCulture,
                                          DateTimeStyles.None,
                                          out last_use_time
                                          )
                      )
                        last_use_time = start_up_time;
                }
                else
                    last_use_time = start_up_time;
            }
            catch
            {
            }
            var shaderCacheFolder = Path.Combine(
                                                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                 "cache", "qtshadercache"
                                                );
            if (Directory.Exists(shaderCacheFolder))
            {
                foreach (var file in Directory.GetFiles(shaderCacheFolder))
                {
                    try { File.Delete(file); } catch { }
                }
            }
            commonDefs.main_form = this;
            commonDefs.addDeviceDelegate = new commComponents.addDeviceDelegate(addDeviceDelegateVoid);
            commonDefs.GetDevicesDelegate = new commComponents.GetDevicesDelegate(GetDevicesDelegateVoid);
            commonDefs.GetLineType = new commComponents.GetLineType(LineType);
            commonDefs.RefreshDelegate = new commComponents.d_Refresh(PropertyGridRefresh);
            commonDefs.RefreshTrendTreeViewDelegate = new commComponents.RefreshTreeViewDelegate(RefreshTrendLineTreeView);
            _primaryFlashCfgFile = new CfgXml(this);
            _primaryFlashCfgFile.nodeAction = new CfgXml.nodeActionDetected(flash_cfg_NodeChanged);
            _wizardForm = new ProjectWizard(this);
            _wizardForm.FormClosed += new FormClosedEventHandler(_wizardForm_FormClosed);
            try
            {
                InitializeComponent();
            }
            catch (System.Exception e)
            {
            }

            SetLanguageToolStripDropDownButtonControl();

            sopraToolStripMenuItem.Click += SetLabelPosition_Click;
            sottoToolStripMenuItem.Click += SetLabelPosition_Click;
            destraToolStripMenuItem.Click += SetLabelPosition_Click;
            sinistraToolStripMenuItem.Click += SetLabelPosition_Click;
            hideToolStripMenuItem.Click += SetLabelPosition_Click;

            ProjectManager.Business.ProjectManager.ProjectManagerActivator.CreateProjectManager(
                                                         SetCurrentOpenProjectInfo,
                                                         SetCurrentOpenSnapshotProjectInfo,
                                                         CloseConfiguratorMainEntryPoint,
                                                         () =>
                                                         {
                                                             this.formOpen_Closed(null, null);
                                                         }
                                                        );
            SnapshotManager.SnapshotManagerActivator.CreateSnapshotManager(TrySaveCurrentLoadedProject);


#if !DEBUG
            if (SplashScreenElrivex.ms_frmSplash != null)
            {
                Screen screenDesktop = Screen.FromRectangle(new Rectangle(SplashScreenElrivex.ms_frmSplash.Location, SplashScreenElrivex.ms_frmSplash.Size));
                Location = screenDesktop.WorkingArea.Location;
            }
#endif
            
            // start
            panel1 = new PanelExt();
            this.SuspendLayout();
            workingAreaMainSplitContainer.Panel1.Controls.Add(panel1);           
            panel1.BringToFront();            
            panel1.Dock = DockStyle.Fill;
            panel1.Click += new System.EventHandler(OnClickEventWhenPropertyGridIsSelected);        

            this.updatesToolStripStatusLabel.Alignment = ToolStripItemAlignment.Right;         

            this.m_axCtrl = new AxControl("50477337-58FE-4898-8FFC-6F6199CEAE09");
            ((System.ComponentModel.ISupportInitialize)(this.m_axCtrl)).BeginInit();
            m_StatusStrip.Visible = false;

            #region enabled
            this.m_axCtrl.Enabled = true;
            #endregion

            #region Name
            this.m_axCtrl.Name = "axCtrl";
            #endregion

            #region Tabindex
            this.m_axCtrl.TabIndex = 0;
            #endregion

            #region Size
            this.m_axCtrl.Size = new System.Drawing.Size(1024, 768);
            #endregion

            #region Visible
            this.m_axCtrl.Visible = false;
            #endregion

            panel1.Controls.Add(this.m_axCtrl);
            panel1.child = this.m_axCtrl;

            ((System.ComponentModel.ISupportInitialize)(this.m_axCtrl)).EndInit();
            this.ResumeLayout(false);

            //end

            this.InitializeUpAx();

            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
                m_StatusStrip.Font = new System.Drawing.Font("Arial Unicode MS", m_StatusStrip.Font.Size);
            }

            UpdateMainMenuStatus(false);
            UpdateTitleBarTextAndTaskBar(_defaultApplicationName);
            KeyPreview = true;

            SetOrRefreshServerStatus(false);

            SetResources();
            reloadResourcesSysAndUI();
            ImageSelector.setFormText = new d_setTextPropertyWithDelegate(SetGenericMessage);
            ImageSelector.LoadImageLibrarySeparateThread();
            panel1.Refresh();


            // Force a refresh at the belllow controls to shear the form until the first element is clicked (in order to prevent to receive the white background at loading )
            this.workingAreaMainSplitContainer.Panel1.Refresh();
            this.workingAreaMainSplitContainer.Refresh();

            m_set_qt_obj_property = elrivex.setObjectPropertyByGuid;
            m_AddObjectToPageInFuntion = AddObjectToPageInFunctionDelegatedVoid;
            m_set_qt_page_property = elrivex.setPagePropertyByIndex;
            m_set_qt_page_property_by_guid = elrivex.setPagePropertyByGuid;
            m_set_qt_function_property_by_guid = elrivex.setFunctionPropertyByIndexNoMove;
            m_set_qt_funct_property = elrivex.setFunctionPropertyByIndex;
            m_refresh_delegate = PropertyGridRefresh;
            m_searchObjByType_delegate = getObjectsInProjectsOfType;
            m_validateNewFile_delegate = _primaryFlashCfgFile.validateNewFile;
            m_getFont_delegate = _primaryFlashCfgFile.GetFont;
            m_addFont_delegate = _primaryFlashCfgFile.AddFont;
            m_fontExists_delegate = _primaryFlashCfgFile.FontExists;
            m_viewInLandscape_delegate = new d_ViewInLandscape(GetViewInLandscape);
            commonDefs.CreateAndSetupObjectDelegate = CreateAndSetupObject;
            commonDefs.GetPageObjectDelegate = GetPageObject;
            commonDefs.CreatePageHandler = CreatePage;
            commonDefs.DeleteUIObjectDelegate = DeleteUIObject;
            _getUsedResourcesDelegate = new GetUsedResourcesDelegate(_primaryFlashCfgFile.GetUsedResources);
            m_removeResource_delegate = _primaryFlashCfgFile.removeResource;
            selected_function = new FunctionBaseClass();
            selected_page = new Pagina_class();
            selected_page.initWithDelegate(
                                          m_set_qt_page_property,
                                          m_set_qt_page_property_by_guid,
                                          m_refresh_delegate,
                                          m_validateNewFile_delegate,
                                          m_addFont_delegate,
                                          m_getFont_delegate,
                                          m_fontExists_delegate,
                                          m_viewInLandscape_delegate,
                                          m_searchObjByType_delegate,
                                          m_searchCommandDescs_delegate,
                                          m_searchStatusDescs_delegate,
                                          RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);

            selected_popup = new PopupItem();

            selected_objs = new HashSet<UIflashObj>();
            selected_groups = new HashSet<UIGroup>();

            #region Background Worker for Updating the Downloading of updates
            try
            {
                //Background Worker
                this._availableUpdateDownloaderBackgroundWorker = new BackgroundWorker();
                this._availableUpdateDownloaderBackgroundWorker.DoWork += new DoWorkEventHandler(_availableUpdateDownloaderBackgroundWorker_DoWork);
                this._availableUpdateDownloaderBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_availableUpdateDownloaderBackgroundWorker_RunWorkerCompleted);
                this._availableUpdateDownloaderBackgroundWorker.RunWorkerAsync();
            }
            catch
            {
            }
            #endregion

            #region Prewarm ProjectManager infinite scroll

            this.Shown += (s, e) =>
            {
                ProjectManager.Business.ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject?.PrewarmProjectButtonsAsync();
            };

            #endregion

            treeViewIcons.Images.Add("UI_GROUPS", Properties.Resources.Group_16x);

            objectList = new Dictionary<ElrivexMultiSite, (TreeNode, XmlDocument)>();

            this.Visible = false;

            // set PROpertyGrid Zones and Saving the Property Order
            var propertyOrder = ApplicationSettings.GetPropertyOrder();
            PropertyGridExtensions.RemoveToolbarItems(propertyGrid1);
            PropertyGridExtensions.InsertDefaultSortButton(
                                                           propertyGrid1,
                                                           commComponents.Properties.Resources.default_order,
                                                           grid => ApplyDefaultSorting(),
                                                           ref categoryButton,
                                                           ref listedButton,
                                                           ref alphabeticalButton
                                                          );
            switch (propertyOrder)
            {
                case ApplicationSettings.PropertyOrder.Categorized:
                    propertyGrid1.PropertySort = PropertySort.Categorized;
                    categoryButton.Checked = true;
                    break;
                case ApplicationSettings.PropertyOrder.Listed:
                    propertyGrid1.PropertySort = PropertySort.NoSort;
                    listedButton.Checked = true;
                    break;
                case ApplicationSettings.PropertyOrder.Alphabetical:
                    propertyGrid1.PropertySort = PropertySort.Alphabetical;
                    alphabeticalButton.Checked = true;
                    break;
            }
            // Category expanded state
            _categoryExpandedState = new Dictionary<string, bool>
            { { commComponents.Properties.Resources.categoryBasic, true } };
            SetUndoRedoOnStackStatusChanged();

            this._serverManagementForm = new ServerMgrForm(
                                                           RuntimeCurrentLoadedProjectInfo.RuntimeVersion.ToString(3)
                                                          );
            this._serverManagementForm.setDataToMainForm =
                this.SetServerManagerStatusLabelText;
            this._serverManagementForm.GetEnvisionPasswordDelegate =
                GetEnvisionPassword().Invoke;
            this._serverManagementForm.parent = this;
            this._serverManagementForm.Owner = this;

            cloud_manager = new ProjectManager.CloudManager();
            GetCloudProjects();
            SetCloudUI();

            this._clipboardManager = new ClipboardManager(ref availableUITypes, ref availableUIWidgetTypes, elrivex);
            this._clipboardManager.getResourceByImageRef = getResourceByImageRef;

            // Set Default value
            commonDefs.CheckIfWidgetArePresentInProLine = CheckIfWidgetArePresentInProLineVoid;
            commonDefs.GetFunctionNamesDelegate = new GetFunctionsNameDelegate(() =>
            {
                Dictionary<string, ComponentInfo> pItems = new Dictionary<string, ComponentInfo>();

                if (ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject is null)
                    return pItems;

                // If we have a New Project Wizard windows is appearing the function will appears to bad
                bool wizardOpened = false;
                foreach (Form frm in Application.OpenForms)
                {
                    wizardOpened = frm.GetType() == typeof(ProjectWizard);
                    if (wizardOpened) break;
                }

                if (wizardOpened) return pItems;

                if (this.mainTabControl.TabPages.Count > 2)
                {
                    var groupProLine = new ComponentInfo("Pro Line", -1, false);
                    groupProLine.IsGroup = true;
                    groupProLine.lineType = LineTypeEnum.ProLine;
                    pItems.Add("~", groupProLine);
                    foreach (TreeNode nd in proLineTreeView.Nodes[0].Nodes)
                    {
                        if (nd.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
                        {
                            FunctionBaseClass fn = nd.Tag as FunctionBaseClass;
                            var fninfo = new ComponentInfo(fn.name, fn._index, fn.act);
                            fninfo.lineType = LineTypeEnum.ProLine;
                            pItems.Add(fn._guid, fninfo);
                        }
                    }
                }

                if (this.mainTabControl.TabPages.Count > 2)
                {
                    var groupTrendLine = new ComponentInfo("Trend Line", -1, false);
                    groupTrendLine.IsGroup = true;
                    groupTrendLine.lineType = LineTypeEnum.TrendLine;
                    pItems.Add("~~", groupTrendLine);
                }

                foreach (TreeNode nd in trendLineTreeView.Nodes[0].Nodes)
                {
                    if (nd.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
                    {
                        FunctionBaseClass fn = nd.Tag as FunctionBaseClass;
                        var fninfo = new ComponentInfo(fn.name, fn.index, fn.act);
                        fninfo.lineType = LineTypeEnum.TrendLine;
                        pItems.Add(fn._guid, fninfo);
                    }
                }
                return pItems;
            });
            commonDefs.GetPagesByFunctionDelegate = GetPagesByFunction;
            commonDefs.GetPopupsNameDelegate = new GetPopupsNameDelegate(() =>
            {
                Dictionary<string, ComponentInfo> out_items = new Dictionary<string, ComponentInfo>();
                TreeNode tn;
                if (PopupItemManager.ExistContainer(out tn))
                {
                    foreach (TreeNode nd in tn.Nodes)
                    {
                        PopupItem pu = (PopupItem)nd.Tag;
                        var puinfo = new ComponentInfo(pu.name, pu.index, true);
                        out_items.Add(nd.Name, puinfo);
                    }
                }
                return out_items;
            });
            commonDefs.GetUsersDelegate = new GetUsersListDelegate(() =>
            {
                Dictionary<string, ComponentInfo> out_items = new Dictionary<string, ComponentInfo>();
                foreach (UserObj u in commonDefs.privileges.users)
                {
                    out_items.Add(u.getId().ToString(), new ComponentInfo(u.name, u.getId(), true));
                }

                return out_items;
            });
            commonDefs.GetAddressBookGroupsDelegate = new GetAddressBookGroupsListDelegate(() =>
            {
                Dictionary<string, ComponentInfo> out_items = new Dictionary<string, ComponentInfo>();
                if (this.sysNode != null)
                {
                    SysComp sc = this.sysNode.Tag as SysComp;
                    if (sc != null && sc.address_book != null)
                    {
                        foreach (SysAddressBook u in sc.address_book)
                        {
                            if (u != null)
                            {
                                if (!out_items.ContainsKey(u.index.ToString()))
                                {
                                    out_items.Add(u.index.ToString(), new ComponentInfo(u.name, u.index, true));
                                }
                            }
                        }
                    }
                }
                return out_items;
            });

            commonDefs.GetWebBrowsersDelegate = new GetWebBrowsersDelegate(() =>
            {
                var browserNodes = GetAllNodesOfType(typeof(UIWebBrowser));
                if (browserNodes.Count() == 0)
                    return null;

                return browserNodes.
                         ToDictionary(key => key.Name,
                                      val => new ComponentInfo(((UIWebBrowser)val.Tag).Etichetta, val.Index, true));
            });

            commonDefs.GetMqttServerInterfacesDelegate = new GetMqttServerInterfacesDelegate(() =>
            {
                var node = this.sysNode is null ? null : this.FindFirstSystemObjectRecursively(this.sysNode, typeof(sysComponents.SysGatewayMQTTServer));
                if (node == null) return new Dictionary<string, sysComponents.SysGatewayMQTTServerInterfaces>();

                var mqttServer = (sysComponents.SysGatewayMQTTServer)node.Tag;
                if (mqttServer.SysGatewayMQTTServerInterfaces?.Count > 0)
                {
                    var dictionary = new Dictionary<string, sysComponents.SysGatewayMQTTServerInterfaces>();
                    foreach (var obj in mqttServer.SysGatewayMQTTServerInterfaces)
                        dictionary.Add(obj.Guid, obj);

                    return dictionary;
                }

                return new Dictionary<string, sysComponents.SysGatewayMQTTServerInterfaces>();
            });

            commonDefs.GetMqttServerCredentials = new GetMqttServerCredentials(() =>
            {
                var node = this.sysNode is null ? null : this.FindFirstSystemObjectRecursively(this.sysNode, typeof(sysComponents.SysGatewayMQTTServer));
                if (node == null) return new Dictionary<string, string>();

                var mqttServer = (sysComponents.SysGatewayMQTTServer)node.Tag;
                return mqttServer.UsernameAndPasswordDictionary;
            });

            commonDefs.GetMqttClients = new GetMQTTClients(() =>
            {
                if (this.sysNode is null)
                {
                    return new Dictionary<string, SysGatewayMQTTClient>();
                }
                Dictionary<string, SysGatewayMQTTClient> j = new Dictionary<string, SysGatewayMQTTClient>();
                var results = GetAllNodesFromSystemTreeView(tn => tn.Tag?.GetType() == typeof(SysGatewayMQTTClient));
                if (results.Count() > 0)
                {
                    foreach (TreeNode nd in results)
                    {
                        j.Add(nd.Name, (SysGatewayMQTTClient)nd.Tag);
                    }
                }
                return j;
            });

            commonDefs.GetUIObjectNamesFunc = GetInterfaceObjectNamesByTypeCultureBased;
            commonDefs.GetUIProLineObjectNamesFunc = GetInterfaceObjectNamesByTypeCultureBasedProLine;
            commonDefs.GetUITrendLineObjectNamesFunc = GetInterfaceObjectNamesByTypeCultureBasedTrendLine;

            commonDefs.GetLanguagesDelegate = new GetLanguagesDelegate(() =>
            {
                Dictionary<string, ComponentInfo> allLangz = new Dictionary<string, ComponentInfo>();
                if (this._primaryFlashCfgFile.TryGetProjectLanguages(out int main, out int[] others))
                {
                    if (main > -1)
                    {
                        var mainLang = new LordaLix.TranslatorTool.Culture.AvailableLanguage(true, main);
                        others.Select(cl => new LordaLix.TranslatorTool.Culture.AvailableLanguage(false, cl));
                        var m0 = mainLang.ToName();
                        var ci0 = new ComponentInfo(mainLang.ToString(), 0, true);
                        allLangz.Add(m0, ci0);
                    }
                    for (int o = 0; o < others.Length; o++)
                    {
                        var otherLang = new LordaLix.TranslatorTool.Culture.AvailableLanguage(false, others[o]);
                        var off = o + 1;
                        var m0 = otherLang.ToName();
                        var ci0 = new ComponentInfo(otherLang.ToString(), off, true);
                        allLangz.Add(m0, ci0);
                    }
                }
                return allLangz;
            });

            commonDefs.TryGetProjectLanguagesDelegate = new TryGetProjectLanguagesDelegate(() =>
            {
                bool hasMoreLanguages = this._primaryFlashCfgFile.TryGetProjectLanguages(out int mainLanguage, out int[] otherLanguages);
                return Tuple.Create<bool, int, int[]>(hasMoreLanguages, mainLanguage, otherLanguages);
            });

            commonDefs.GetStatusDescFromExternal = SysGenericObj.getStatusFromSystem;
            // The hub device models are read once, before a project's hubs look them up.
            GW_Models.GWModels.ReadAllModels();
            commonDefs.SetTranslationValueWhileAppliedLanguageAction = (ITranslatableComponent c, string v) =>
            {
                LordaLix.TranslatorTool.TranslatorStaticWorkload.SetValue(ref c, v);
            };
            commonDefs.GetFunctionByIndex = GetFunctionByIndex;
            commonDefs.SetTranslationValueWhileAppliedLanguageDelegate = (ITranslatableComponent c, string v) =>
            {
                var frm = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType() == typeof(LordaLix.TranslatorTool.TranslatorForm));
                if (frm != null || FROM_LANGUAGES_CONTEXT_MENU_STRIP_FLAG)
                {
                    LordaLix.TranslatorTool.TranslatorStaticWorkload.SetValue(ref c, v);
                    return;
                }
                if (commonDefs.WhileChainginAppliedLanguageFirstItemCall == null)
                {
                    commonDefs.LastStringApplied = v;
                    commonDefs.WhileChainginAppliedLanguageFirstItemCall = c;
                    commonDefs.WhileChainginAppliedLanguageFirstItemTimer = new System.Timers.Timer(500);
                    commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Elapsed += WhileChainginAppliedLanguageFirstItemTimer_Tick;
                    commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled = true;
                    commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Start();
                }
                else
                    return;

                LordaLix.TranslatorTool.TranslatorStaticWorkload.SetValue(ref c, v); // SAY goodbye to the recursivity
                commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Stop();
                commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Enabled = false;
                commonDefs.WhileChainginAppliedLanguageFirstItemTimer.Dispose();
                commonDefs.WhileChainginAppliedLanguageFirstItemTimer = null;
                if (commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog?.Visible ?? false)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        var lwdflag = commonDefs.WhileChainginAppliedLanguageFirstItemWaitDialog;
                        lwdflag.Visible = false;
                        lwdflag.Close();
                    }));
                }
                commonDefs.WhileChainginAppliedLanguageFirstItemCall = null;
                commonDefs.LastStringApplied = null;
            };
            Utils.RemoteClientIpcBridge.NotifyConfiguratorOpened();
        }

        public void RefreshProject(string server_id, ulong timestamp)
        {
            Task.Run(async () => await cloud_manager.GetProjectsWithRetry());
        }

        private void GetCloudProjects()
        {
            if (cloud_manager.User.IsLoggedIn)
                cloud_manager.GetProjectsWithRetry();
        }

    }
}
