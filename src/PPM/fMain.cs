/*
 * Main window of a password manager that keeps entries in an encrypted file and shows them as a
 * tree of directories ending in entry leaves. Opening decrypts the file with a password from a
 * prompt, deserializes a UserFile and rebuilds the tree from each entry's backslash-separated
 * DirPath. Saving writes each leaf's tree path back into its entry, serializes the UserFile and
 * encrypts it to its FullPath. The right-hand panel edits the entry tied to the selected node, and
 * SaveInfoFileFromPanel copies it back before the selection moves or a save runs. Registry values
 * hold the default file, the update-check flag and the run-at-startup entry, and closing the
 * window hides it to the tray unless an explicit exit was chosen.
 */
namespace PPM
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using System.Windows.Forms;
    using PasswordProtectManager.ppmWS;
    using PasswordProtectManager.Properties;

    public class fMain : Form
    {
        /// <summary>
        /// Path chosen at load or in the Open dialog and passed to OpenPPMFile; saving, deleting
        /// and Set File As Default use UfObj.FullPath instead.
        /// </summary>
        public string FullPathToFile;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStrip toolStripTopPanel;
        private ToolStripButton tsButNew;
        private ToolStripButton tsButOpen;
        private ToolStripButton tsButSave;
        private ToolStripButton tsButDelete;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statLabel;
        private Timer timerStatusLabelChange;
        private ToolStripButton tsButClose;
        private NotifyIcon niTray;
        private ContextMenuStrip trayMenu;
        private ToolStripMenuItem openProgramToolStripMenuItem;
        private ToolStripMenuItem closeProgramToolStripMenuItem;
        /// <summary>
        /// Set only by the Exit menu item and the tray's Close program item; fMain_FormClosing
        /// reads it to tell a deliberate exit from a click on the window's close box, which only
        /// minimizes to the tray.
        /// </summary>
        private bool isRealyClose;
        private ContextMenuStrip nodeMenu;
        private ToolStripMenuItem directoryToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem1;
        private ToolStripMenuItem editToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripMenuItem infoFileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem2;
        private ToolStripMenuItem editToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem deleteToolStripMenuItem2;
        private OpenFileDialog ofdMenuOpen;
        private ToolStripMenuItem startWithWindowsToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ErrorProvider eProv;
        private ToolStripMenuItem setFileAsDefaultToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private IContainer components;
        private TreeView trvDirFile;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem buyProgramToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem webSiteToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem otherProgramToolStripMenuItem;
        private GroupBox gbPassword;
        private TextBox tbOther;
        private Label lOther;
        private TextBox tbURL;
        private Label lURL;
        private TextBox tbPass;
        private Label lPass;
        private TextBox tbLogin;
        private Label lLogin;
        private Button bCLog;
        private Button bCPass;
        private Button bCURL;
        private Button bCOther;
        private ImageList imgList;
        /// <summary>
        /// The document being edited; Close and Delete replace it with a fresh UserFile, and
        /// SaveOpenedFile writes only when its FullPath is non-empty.
        /// </summary>
        private UserFile ufObj = new UserFile();

        public fMain()
        {
            this.InitializeComponent();
        }

        public UserFile UfObj
        {
            get
            {
                return this.ufObj;
            }
            set
            {
                this.ufObj = value;
            }
        }

        public TreeView TrvDirFile
        {
            get
            {
                return this.trvDirFile;
            }
            set
            {
                this.trvDirFile = value;
            }
        }

        public ContextMenuStrip NodeMenu
        {
            get
            {
                return this.nodeMenu;
            }
            set
            {
                this.nodeMenu = value;
            }
        }

        /// <summary>
        /// Restores startup state from the registry: a stored default file is opened if it still
        /// exists, or reported and its value removed if not, and when no default is stored the file
        /// menu items are disabled.
        /// </summary>
        private void fMain_Load(object sender, EventArgs e)
        {
            object value;
            using (registry.EvnodexRegistry reg = new registry.EvnodexRegistry(registry.RegBaseKey.LocalMachine, RegPath.programmPath))
            {
                object defaultFile;
                if (reg.Get(RegPath.defaultFileName, out defaultFile))
                {
                    if (!File.Exists(defaultFile.ToString()))
                    {
                        MessageBox.Show("Default file not exists.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        reg.Del(RegPath.defaultFileName);
                    }
                    else
                    {
                        this.FullPathToFile = defaultFile.ToString();
                        this.OpenPPMFile(this.FullPathToFile);
                    }
                }
                else
                {
                    this.SetMenuDisabled();
                }
                // Only the presence of the update value matters here: it ticks the menu item and
                // triggers a web service check.
                if (reg.Get(RegPath.updateName, out value))
                {
                    this.checkForUpdatesToolStripMenuItem.Checked = true;
                    try
                    {
                        PPMWebService service = new PPMWebService();
                        // The service answers with a string, and only the exact text "true" brings
                        // up the notice; any failure of the call is swallowed so startup goes on
                        // without it.
                        if (service.CheckUpdate(Application.ProductVersion).Equals("true"))
                        {
                            MessageBox.Show("New version is available now on the server", "New version of PPM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Copies the file menu's enabled states to the toolbar buttons after the branches
                // above may have changed them.
                this.Sinhronise();
            }
            using (registry.EvnodexRegistry reg = new registry.EvnodexRegistry(registry.RegBaseKey.LocalMachine, RegPath.runPath))
            {
                if (reg.Get(RegPath.runName, out value))
                {
                    this.startWithWindowsToolStripMenuItem.Checked = true;
                }
            }
        }

        /// <summary>
        /// Marks the close as deliberate so fMain_FormClosing lets it through and offers to save.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.isRealyClose = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The login and password boxes both raise
        /// tbLogin_Leave, the toolbar buttons reuse the File menu handlers, and Close, Delete and
        /// Set File As Default start disabled until a file is opened. Tree nodes use imgList, where
        /// the rest of this form treats image index 2 as an entry leaf and 0 and 1 as a directory.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fMain));
            this.nodeMenu = new ContextMenuStrip(this.components);
            this.directoryToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem1 = new ToolStripMenuItem();
            this.editToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deleteToolStripMenuItem1 = new ToolStripMenuItem();
            this.infoFileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem2 = new ToolStripMenuItem();
            this.editToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.deleteToolStripMenuItem2 = new ToolStripMenuItem();
            this.trvDirFile = new TreeView();
            this.imgList = new ImageList(this.components);
            this.mainMenu = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.setFileAsDefaultToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.startWithWindowsToolStripMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.buyProgramToolStripMenuItem = new ToolStripMenuItem();
            this.webSiteToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.otherProgramToolStripMenuItem = new ToolStripMenuItem();
            this.gbPassword = new GroupBox();
            this.tbOther = new TextBox();
            this.lOther = new Label();
            this.tbURL = new TextBox();
            this.lURL = new Label();
            this.tbPass = new TextBox();
            this.lPass = new Label();
            this.tbLogin = new TextBox();
            this.lLogin = new Label();
            this.bCLog = new Button();
            this.bCPass = new Button();
            this.bCURL = new Button();
            this.bCOther = new Button();
            this.ofdMenuOpen = new OpenFileDialog();
            this.eProv = new ErrorProvider(this.components);
            this.toolStripTopPanel = new ToolStrip();
            this.tsButNew = new ToolStripButton();
            this.tsButOpen = new ToolStripButton();
            this.tsButSave = new ToolStripButton();
            this.tsButClose = new ToolStripButton();
            this.tsButDelete = new ToolStripButton();
            this.statusStrip = new StatusStrip();
            this.statLabel = new ToolStripStatusLabel();
            this.timerStatusLabelChange = new Timer(this.components);
            this.niTray = new NotifyIcon(this.components);
            this.trayMenu = new ContextMenuStrip(this.components);
            this.openProgramToolStripMenuItem = new ToolStripMenuItem();
            this.closeProgramToolStripMenuItem = new ToolStripMenuItem();
            this.nodeMenu.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.gbPassword.SuspendLayout();
            ((ISupportInitialize)this.eProv).BeginInit();
            this.toolStripTopPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.trayMenu.SuspendLayout();
            this.SuspendLayout();
            this.nodeMenu.Items.AddRange(new ToolStripItem[] { this.directoryToolStripMenuItem, this.infoFileToolStripMenuItem });
            this.nodeMenu.Name = "nodeMenu";
            this.nodeMenu.Size = new Size(130, 48);
            this.nodeMenu.Opening += new CancelEventHandler(this.nodeMenu_Opening);
            this.directoryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.newToolStripMenuItem1, this.editToolStripMenuItem1, this.toolStripSeparator1, this.deleteToolStripMenuItem1 });
            this.directoryToolStripMenuItem.Name = "directoryToolStripMenuItem";
            this.directoryToolStripMenuItem.Size = new Size(129, 22);
            this.directoryToolStripMenuItem.Text = "Directory";
            this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
            this.newToolStripMenuItem1.Size = new Size(116, 22);
            this.newToolStripMenuItem1.Text = "New";
            this.newToolStripMenuItem1.Click += new EventHandler(this.newToolStripMenuItem1_Click);
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new Size(116, 22);
            this.editToolStripMenuItem1.Text = "Edit";
            this.editToolStripMenuItem1.Click += new EventHandler(this.editToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(113, 6);
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new Size(116, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new EventHandler(this.deleteToolStripMenuItem1_Click);
            this.infoFileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.newToolStripMenuItem2, this.editToolStripMenuItem2, this.toolStripSeparator2, this.deleteToolStripMenuItem2 });
            this.infoFileToolStripMenuItem.Name = "infoFileToolStripMenuItem";
            this.infoFileToolStripMenuItem.Size = new Size(129, 22);
            this.infoFileToolStripMenuItem.Text = "InfoFile";
            this.newToolStripMenuItem2.Name = "newToolStripMenuItem2";
            this.newToolStripMenuItem2.Size = new Size(116, 22);
            this.newToolStripMenuItem2.Text = "New";
            this.newToolStripMenuItem2.Click += new EventHandler(this.newToolStripMenuItem2_Click);
            this.editToolStripMenuItem2.Name = "editToolStripMenuItem2";
            this.editToolStripMenuItem2.Size = new Size(116, 22);
            this.editToolStripMenuItem2.Text = "Edit";
            this.editToolStripMenuItem2.Click += new EventHandler(this.editToolStripMenuItem2_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(113, 6);
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            this.deleteToolStripMenuItem2.Size = new Size(116, 22);
            this.deleteToolStripMenuItem2.Text = "Delete";
            this.deleteToolStripMenuItem2.Click += new EventHandler(this.deleteToolStripMenuItem2_Click);
            this.trvDirFile.ContextMenuStrip = this.nodeMenu;
            this.trvDirFile.ImageIndex = 0;
            this.trvDirFile.ImageList = this.imgList;
            this.trvDirFile.LabelEdit = true;
            this.trvDirFile.Location = new Point(12, 68);
            this.trvDirFile.Name = "trvDirFile";
            this.trvDirFile.SelectedImageIndex = 3;
            this.trvDirFile.Size = new Size(206, 286);
            this.trvDirFile.StateImageList = this.imgList;
            this.trvDirFile.TabIndex = 0;
            this.trvDirFile.AfterLabelEdit += new NodeLabelEditEventHandler(this.trvDirFile_AfterLabelEdit);
            this.trvDirFile.AfterSelect += new TreeViewEventHandler(this.trvDirFile_AfterSelect);
            this.trvDirFile.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.trvDirFile_NodeMouseClick);
            this.trvDirFile.BeforeLabelEdit += new NodeLabelEditEventHandler(this.trvDirFile_BeforeLabelEdit);
            this.trvDirFile.BeforeSelect += new TreeViewCancelEventHandler(this.trvDirFile_BeforeSelect);
            this.imgList.ImageStream = (ImageListStreamer)resources.GetObject("imgList.ImageStream");
            this.imgList.TransparentColor = Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            this.imgList.Images.SetKeyName(3, "");
            this.imgList.Images.SetKeyName(4, "");
            this.imgList.Images.SetKeyName(5, "");
            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.aboutToolStripMenuItem });
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(439, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "menuStrip1";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.newToolStripMenuItem, this.openToolStripMenuItem, this.saveToolStripMenuItem, this.closeToolStripMenuItem, this.deleteToolStripMenuItem, this.toolStripMenuItem1, this.setFileAsDefaultToolStripMenuItem, this.toolStripMenuItem2, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.newToolStripMenuItem.Image = Resources.lock_new;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new Size(173, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            this.openToolStripMenuItem.Image = Resources.lock_view;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(173, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            this.saveToolStripMenuItem.Image = Resources.disk_blue;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(173, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Enabled = false;
            this.closeToolStripMenuItem.Image = Resources.lock_error;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(173, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            this.deleteToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Image = Resources.lock_delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(173, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(170, 6);
            this.setFileAsDefaultToolStripMenuItem.Enabled = false;
            this.setFileAsDefaultToolStripMenuItem.Name = "setFileAsDefaultToolStripMenuItem";
            this.setFileAsDefaultToolStripMenuItem.Size = new Size(173, 22);
            this.setFileAsDefaultToolStripMenuItem.Text = "Set File As Default";
            this.setFileAsDefaultToolStripMenuItem.Click += new EventHandler(this.setFileAsDefaultToolStripMenuItem_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(170, 6);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(173, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.startWithWindowsToolStripMenuItem, this.checkForUpdatesToolStripMenuItem });
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(58, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.startWithWindowsToolStripMenuItem.CheckOnClick = true;
            this.startWithWindowsToolStripMenuItem.Name = "startWithWindowsToolStripMenuItem";
            this.startWithWindowsToolStripMenuItem.Size = new Size(178, 22);
            this.startWithWindowsToolStripMenuItem.Text = "Start with Windows";
            this.startWithWindowsToolStripMenuItem.Click += new EventHandler(this.startWithWindowsToolStripMenuItem_Click);
            this.checkForUpdatesToolStripMenuItem.CheckOnClick = true;
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new Size(178, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            this.checkForUpdatesToolStripMenuItem.Click += new EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.buyProgramToolStripMenuItem, this.webSiteToolStripMenuItem, this.helpToolStripMenuItem, this.otherProgramToolStripMenuItem });
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(48, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.buyProgramToolStripMenuItem.Name = "buyProgramToolStripMenuItem";
            this.buyProgramToolStripMenuItem.Size = new Size(226, 22);
            this.buyProgramToolStripMenuItem.Text = "Buy program";
            this.buyProgramToolStripMenuItem.Click += new EventHandler(this.buyProgramToolStripMenuItem_Click);
            this.webSiteToolStripMenuItem.Name = "webSiteToolStripMenuItem";
            this.webSiteToolStripMenuItem.Size = new Size(226, 22);
            this.webSiteToolStripMenuItem.Text = "Web site";
            this.webSiteToolStripMenuItem.Click += new EventHandler(this.webSiteToolStripMenuItem_Click);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(226, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            this.otherProgramToolStripMenuItem.Name = "otherProgramToolStripMenuItem";
            this.otherProgramToolStripMenuItem.Size = new Size(226, 22);
            this.otherProgramToolStripMenuItem.Text = "Other programs our company";
            this.otherProgramToolStripMenuItem.Click += new EventHandler(this.otherProgramToolStripMenuItem_Click);
            this.gbPassword.Controls.Add(this.tbOther);
            this.gbPassword.Controls.Add(this.lOther);
            this.gbPassword.Controls.Add(this.tbURL);
            this.gbPassword.Controls.Add(this.lURL);
            this.gbPassword.Controls.Add(this.tbPass);
            this.gbPassword.Controls.Add(this.lPass);
            this.gbPassword.Controls.Add(this.tbLogin);
            this.gbPassword.Controls.Add(this.lLogin);
            this.gbPassword.Location = new Point(224, 68);
            this.gbPassword.Name = "gbPassword";
            this.gbPassword.Size = new Size(208, 225);
            this.gbPassword.TabIndex = 2;
            this.gbPassword.TabStop = false;
            this.gbPassword.Text = "Password";
            this.tbOther.Location = new Point(7, 111);
            this.tbOther.Multiline = true;
            this.tbOther.Name = "tbOther";
            this.tbOther.Size = new Size(183, 108);
            this.tbOther.TabIndex = 7;
            this.lOther.AutoSize = true;
            this.lOther.Location = new Point(6, 94);
            this.lOther.Name = "lOther";
            this.lOther.Size = new Size(33, 13);
            this.lOther.TabIndex = 6;
            this.lOther.Text = "Other";
            this.tbURL.Location = new Point(65, 71);
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new Size(125, 20);
            this.tbURL.TabIndex = 5;
            this.lURL.AutoSize = true;
            this.lURL.Location = new Point(30, 74);
            this.lURL.Name = "lURL";
            this.lURL.Size = new Size(29, 13);
            this.lURL.TabIndex = 4;
            this.lURL.Text = "URL";
            this.tbPass.Location = new Point(65, 45);
            this.tbPass.Name = "tbPass";
            this.tbPass.Size = new Size(125, 20);
            this.tbPass.TabIndex = 3;
            this.tbPass.Leave += new EventHandler(this.tbLogin_Leave);
            this.lPass.AutoSize = true;
            this.lPass.Location = new Point(6, 48);
            this.lPass.Name = "lPass";
            this.lPass.Size = new Size(53, 13);
            this.lPass.TabIndex = 2;
            this.lPass.Text = "Password";
            this.tbLogin.Location = new Point(65, 19);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new Size(125, 20);
            this.tbLogin.TabIndex = 1;
            this.tbLogin.Leave += new EventHandler(this.tbLogin_Leave);
            this.lLogin.AutoSize = true;
            this.lLogin.Location = new Point(26, 22);
            this.lLogin.Name = "lLogin";
            this.lLogin.Size = new Size(33, 13);
            this.lLogin.TabIndex = 0;
            this.lLogin.Text = "Login";
            this.bCLog.Location = new Point(224, 300);
            this.bCLog.Name = "bCLog";
            this.bCLog.Size = new Size(92, 23);
            this.bCLog.TabIndex = 3;
            this.bCLog.Text = "Copy login";
            this.bCLog.UseVisualStyleBackColor = true;
            this.bCLog.Click += new EventHandler(this.bCLog_Click);
            this.bCPass.Location = new Point(328, 300);
            this.bCPass.Name = "bCPass";
            this.bCPass.Size = new Size(92, 23);
            this.bCPass.TabIndex = 4;
            this.bCPass.Text = "Copy password";
            this.bCPass.UseVisualStyleBackColor = true;
            this.bCPass.Click += new EventHandler(this.bCPass_Click);
            this.bCURL.Location = new Point(224, 331);
            this.bCURL.Name = "bCURL";
            this.bCURL.Size = new Size(92, 23);
            this.bCURL.TabIndex = 5;
            this.bCURL.Text = "Copy URL";
            this.bCURL.UseVisualStyleBackColor = true;
            this.bCURL.Click += new EventHandler(this.bCURL_Click);
            this.bCOther.Location = new Point(328, 331);
            this.bCOther.Name = "bCOther";
            this.bCOther.Size = new Size(92, 23);
            this.bCOther.TabIndex = 6;
            this.bCOther.Text = "Copy other";
            this.bCOther.UseVisualStyleBackColor = true;
            this.bCOther.Click += new EventHandler(this.bCOther_Click);
            this.ofdMenuOpen.DefaultExt = "ppmf";
            this.ofdMenuOpen.Filter = "Password protect manager files|*.ppmf";
            this.ofdMenuOpen.InitialDirectory = "C:\\";
            this.eProv.ContainerControl = this;
            this.eProv.Icon = (Icon)resources.GetObject("eProv.Icon");
            this.toolStripTopPanel.ImageScalingSize = new Size(22, 22);
            this.toolStripTopPanel.ImeMode = ImeMode.On;
            this.toolStripTopPanel.Items.AddRange(new ToolStripItem[] { this.tsButNew, this.tsButOpen, this.tsButSave, this.tsButClose, this.tsButDelete });
            this.toolStripTopPanel.Location = new Point(0, 24);
            this.toolStripTopPanel.Name = "toolStripTopPanel";
            this.toolStripTopPanel.Size = new Size(439, 29);
            this.toolStripTopPanel.TabIndex = 7;
            this.toolStripTopPanel.Text = "toolStripTopPanel";
            this.tsButNew.Image = Resources.lock_new;
            this.tsButNew.ImageTransparentColor = Color.Magenta;
            this.tsButNew.Name = "tsButNew";
            this.tsButNew.Size = new Size(54, 26);
            this.tsButNew.Text = "New";
            this.tsButNew.Click += new EventHandler(this.newToolStripMenuItem_Click);
            this.tsButOpen.Image = Resources.lock_view;
            this.tsButOpen.ImageTransparentColor = Color.Magenta;
            this.tsButOpen.Name = "tsButOpen";
            this.tsButOpen.Size = new Size(59, 26);
            this.tsButOpen.Text = "Open";
            this.tsButOpen.Click += new EventHandler(this.openToolStripMenuItem_Click);
            this.tsButSave.Image = Resources.disk_blue;
            this.tsButSave.ImageTransparentColor = Color.Magenta;
            this.tsButSave.Name = "tsButSave";
            this.tsButSave.Size = new Size(57, 26);
            this.tsButSave.Text = "Save";
            this.tsButSave.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            this.tsButClose.Image = Resources.lock_error;
            this.tsButClose.ImageTransparentColor = Color.Magenta;
            this.tsButClose.Name = "tsButClose";
            this.tsButClose.Size = new Size(59, 26);
            this.tsButClose.Text = "Close";
            this.tsButClose.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            this.tsButDelete.Image = Resources.lock_delete;
            this.tsButDelete.ImageTransparentColor = Color.Magenta;
            this.tsButDelete.Name = "tsButDelete";
            this.tsButDelete.Size = new Size(64, 26);
            this.tsButDelete.Text = "Delete";
            this.tsButDelete.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statLabel });
            this.statusStrip.Location = new Point(0, 365);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(439, 22);
            this.statusStrip.TabIndex = 8;
            this.statLabel.Name = "statLabel";
            this.statLabel.Size = new Size(31, 17);
            this.statLabel.Text = "none";
            this.statLabel.TextChanged += new EventHandler(this.statLabel_TextChanged);
            this.timerStatusLabelChange.Interval = 3000;
            this.timerStatusLabelChange.Tick += new EventHandler(this.timerStatusLabelChange_Tick);
            this.niTray.ContextMenuStrip = this.trayMenu;
            this.niTray.Icon = (Icon)resources.GetObject("niTray.Icon");
            this.niTray.Text = "Password protect manager";
            this.niTray.MouseDoubleClick += new MouseEventHandler(this.niTray_MouseDoubleClick);
            this.trayMenu.Items.AddRange(new ToolStripItem[] { this.openProgramToolStripMenuItem, this.closeProgramToolStripMenuItem });
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.Size = new Size(155, 48);
            this.openProgramToolStripMenuItem.Name = "openProgramToolStripMenuItem";
            this.openProgramToolStripMenuItem.Size = new Size(154, 22);
            this.openProgramToolStripMenuItem.Text = "Open program";
            this.openProgramToolStripMenuItem.Click += new EventHandler(this.openProgramToolStripMenuItem_Click);
            this.closeProgramToolStripMenuItem.Name = "closeProgramToolStripMenuItem";
            this.closeProgramToolStripMenuItem.Size = new Size(154, 22);
            this.closeProgramToolStripMenuItem.Text = "Close program";
            this.closeProgramToolStripMenuItem.Click += new EventHandler(this.closeProgramToolStripMenuItem_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(439, 387);
            this.Controls.Add(this.toolStripTopPanel);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.bCOther);
            this.Controls.Add(this.bCURL);
            this.Controls.Add(this.bCPass);
            this.Controls.Add(this.bCLog);
            this.Controls.Add(this.gbPassword);
            this.Controls.Add(this.trvDirFile);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "fMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Password protect manager";
            this.FormClosed += new FormClosedEventHandler(this.fMain_FormClosed);
            this.Resize += new EventHandler(this.fMain_Resize);
            this.FormClosing += new FormClosingEventHandler(this.fMain_FormClosing);
            this.Load += new EventHandler(this.fMain_Load);
            this.nodeMenu.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.gbPassword.ResumeLayout(false);
            this.gbPassword.PerformLayout();
            ((ISupportInitialize)this.eProv).EndInit();
            this.toolStripTopPanel.ResumeLayout(false);
            this.toolStripTopPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.trayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offers to save the current file before the dialog can replace it.
            this.SaveOpenedFile(true);
            fNewPPMFile newFile = new fNewPPMFile();
            newFile.ShowDialog(this);
            // After a confirmed dialog the current UfObj is written without a prompt, and any
            // error surfaces as a message box instead of escaping the handler.
            if (newFile.isOK)
            {
                try
                {
                    this.SaveOpenedFile(false);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Selects the node under any mouse button so the context menu, which acts on SelectedNode,
        /// targets the clicked node; the change still passes through BeforeSelect and can be
        /// refused.
        /// </summary>
        private void trvDirFile_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.trvDirFile.SelectedNode = e.Node;
        }

        private void newToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            new fAddInfoFile().ShowDialog(this);
            // After the add-entry dialog closes, the panel is refreshed from the entry the
            // selected node carries; a directory with no Tag leaves the panel as it was.
            if (this.TrvDirFile.SelectedNode.Tag != null)
            {
                this.tbLogin.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).Login;
                this.tbPass.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).Password;
                this.tbURL.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).URL;
                this.tbOther.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).OtherInfo;
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trvDirFile.SelectedNode.BeginEdit();
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Entries under the directory must leave ArrPassDescr before the nodes go, otherwise
            // they would still be saved and reappear under their old paths when the file is
            // reopened.
            this.DelTreeDir(this.trvDirFile.SelectedNode);
            this.trvDirFile.SelectedNode.Remove();
        }

        private void newToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Adds a child with key and text "New directory" and directory images 0 and 1, selects
            // it and starts a rename; trvDirFile_AfterLabelEdit enforces the 1 to 100 character
            // rule.
            TreeNode node = this.trvDirFile.SelectedNode.Nodes.Add("New directory", "New directory", 0, 1);
            node.ContextMenuStrip = this.nodeMenu;
            this.trvDirFile.SelectedNode = node;
            node.BeginEdit();
        }

        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // A leaf's Tag is the PassDescr held in ArrPassDescr, so removing it there keeps the
            // entry out of the next save.
            if (this.TrvDirFile.SelectedNode.Tag != null)
            {
                this.UfObj.ArrPassDescr.Remove(this.TrvDirFile.SelectedNode.Tag);
            }
            this.trvDirFile.SelectedNode.Remove();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offers to save before the tree, the panel and UfObj are reset to the no-file state.
            this.SaveOpenedFile(true);
            this.SetMenuDisabled();
            this.TrvDirFile.SelectedNode = null;
            this.TrvDirFile.Nodes.Clear();
            this.ClearTextBoxes();
            this.UfObj = new UserFile();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gives the current file a chance to be saved before another file replaces UfObj.
            this.SaveOpenedFile(true);
            if (this.ofdMenuOpen.ShowDialog() == DialogResult.OK)
            {
                this.FullPathToFile = this.ofdMenuOpen.FileName;
                this.OpenPPMFile(this.FullPathToFile);
            }
        }

        private void editToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.TrvDirFile.SelectedNode.BeginEdit();
        }

        private void trvDirFile_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // e.Label is null when an edit ends without a change, so the length check throws and
            // the catch leaves the label as it was.
            try
            {
                // A label is rejected when empty or over 100 characters. For an entry leaf the
                // accepted label is also stored as its InfoFile; DirPath is not touched here
                // because AssTreeObj rebuilds it from the tree at save time.
                if ((e.Label.Length == 0) || (e.Label.Length > 100))
                {
                    MessageBox.Show("Length from 1 to 100", "Wrong label", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.CancelEdit = true;
                }
                else if (e.Node.Tag != null)
                {
                    (e.Node.Tag as PassDescr).InfoFile = e.Label;
                }
            }
            catch (NullReferenceException)
            {
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = Path.GetFileName(this.UfObj.FullPath);
            // The default button is No, and only an explicit Yes deletes the file from disk and
            // resets the window; No and Cancel do nothing.
            if (MessageBox.Show("Are you sure you want to delete file " + fileName + " ?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                File.Delete(this.UfObj.FullPath);
                this.TrvDirFile.SelectedNode = null;
                this.ClearTextBoxes();
                this.TrvDirFile.Nodes.Clear();
                this.UfObj = new UserFile();
                this.SetMenuDisabled();
            }
        }

        /// <summary>
        /// Walks the subtree depth first and writes each entry leaf's FullPath, the node texts
        /// joined by the tree's path separator, into its DirPath. Example: leaf "Box" under "Mail"
        /// under root "a.ppmf" gets "a.ppmf\Mail\Box" with the default backslash separator, the
        /// form OpenPPMFile parses.
        /// </summary>
        private void AssTreeObj(TreeNode tn)
        {
            foreach (TreeNode node in tn.Nodes)
            {
                this.AssTreeObj(node);
            }
            if ((tn.ImageIndex == 2) && (tn.Tag != null))
            {
                (tn.Tag as PassDescr).DirPath = tn.FullPath;
            }
        }

        /// <summary>
        /// Same depth-first walk as AssTreeObj, but it removes each entry leaf's PassDescr from
        /// ArrPassDescr; the caller removes the nodes themselves.
        /// </summary>
        private void DelTreeDir(TreeNode tn)
        {
            foreach (TreeNode node in tn.Nodes)
            {
                this.DelTreeDir(node);
            }
            if ((tn.ImageIndex == 2) && (tn.Tag != null))
            {
                this.UfObj.ArrPassDescr.Remove(tn.Tag);
            }
        }

        private void ClearTextBoxes()
        {
            this.tbLogin.Text = "";
            this.tbPass.Text = "";
            this.tbURL.Text = "";
            this.tbOther.Text = "";
        }

        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close from the window box is cancelled and turned into a minimize, which
            // fMain_Resize turns into hiding to the tray; only a deliberate exit or a Windows
            // shutdown goes ahead, and that path offers to save first.
            if (this.isRealyClose || (e.CloseReason == CloseReason.WindowsShutDown))
            {
                this.SaveOpenedFile(true);
            }
            else
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void trvDirFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Enables the context menu items that fit the node kind: on an entry leaf only editing
            // and deleting the entry, on a directory or the root the directory actions and adding
            // a new entry.
            if (e.Node.ImageIndex == 2)
            {
                this.newToolStripMenuItem1.Enabled = false;
                this.newToolStripMenuItem2.Enabled = false;
                this.editToolStripMenuItem1.Enabled = false;
                this.editToolStripMenuItem2.Enabled = true;
                this.deleteToolStripMenuItem1.Enabled = false;
                this.deleteToolStripMenuItem2.Enabled = true;
            }
            else
            {
                this.newToolStripMenuItem1.Enabled = true;
                this.newToolStripMenuItem2.Enabled = true;
                this.editToolStripMenuItem1.Enabled = true;
                this.editToolStripMenuItem2.Enabled = false;
                this.deleteToolStripMenuItem1.Enabled = true;
                this.deleteToolStripMenuItem2.Enabled = false;
            }
            this.Sinhronise();
            // The panel shows the selected entry's fields, or is cleared for a directory or the
            // root.
            if (this.TrvDirFile.SelectedNode.Tag != null)
            {
                this.tbLogin.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).Login;
                this.tbPass.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).Password;
                this.tbURL.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).URL;
                this.tbOther.Text = (this.TrvDirFile.SelectedNode.Tag as PassDescr).OtherInfo;
            }
            else
            {
                this.ClearTextBoxes();
            }
        }

        /// <summary>
        /// Turns on the File menu items that need an open file and mirrors them to the toolbar;
        /// called after a successful open.
        /// </summary>
        public void SetMenuEnabled()
        {
            this.closeToolStripMenuItem.Enabled = true;
            this.deleteToolStripMenuItem.Enabled = true;
            this.setFileAsDefaultToolStripMenuItem.Enabled = true;
            this.saveToolStripMenuItem.Enabled = true;
            this.Sinhronise();
        }

        /// <summary>
        /// Counterpart of SetMenuEnabled for the no-file state.
        /// </summary>
        public void SetMenuDisabled()
        {
            this.closeToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Enabled = false;
            this.setFileAsDefaultToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Enabled = false;
            this.Sinhronise();
        }

        /// <summary>
        /// The toolbar's Delete, Save and Close buttons keep no state of their own; they copy the
        /// matching menu items, so each change to those items must be followed by this call.
        /// </summary>
        private void Sinhronise()
        {
            this.tsButDelete.Enabled = this.deleteToolStripMenuItem.Enabled;
            this.tsButSave.Enabled = this.saveToolStripMenuItem.Enabled;
            this.tsButClose.Enabled = this.closeToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// With showQuestion false the save runs without asking. The panel is first copied into the
        /// selected entry and each leaf's DirPath refreshed from the tree, then UfObj is serialized
        /// in memory and the bytes are handed to Crypto with the file's own path and password.
        /// </summary>
        private void SaveOpenedFile(bool showQuestion)
        {
            if (this.UfObj.FullPath != "")
            {
                string fileName = Path.GetFileName(this.UfObj.FullPath);
                if (!showQuestion || (MessageBox.Show("Save changes for " + fileName + " ?", "Password Protect Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    // Its return value is ignored here, so an entry with a blank login or password
                    // keeps its previous values while the rest of the file is saved.
                    this.SaveInfoFileFromPanel();
                    MemoryStream serializationStream = new MemoryStream();
                    BinaryFormatter formatter = new BinaryFormatter();
                    if (this.trvDirFile.Nodes.Count > 0)
                    {
                        // Only the subtree of the first top-level node is walked, which is the
                        // root added by OpenPPMFile.
                        this.AssTreeObj(this.trvDirFile.Nodes[0]);
                    }
                    formatter.Serialize(serializationStream, this.UfObj);
                    // MemoryStream.ToArray still returns the buffer after Close, so the bytes
                    // survive closing the stream.
                    serializationStream.Close();
                    new Crypto().CryptoFile(serializationStream.ToArray(), this.UfObj.FullPath, this.UfObj.Password, Crypto.CryptoDirection.Encrypt);
                    this.statLabel.Text = "File saved";
                }
            }
        }

        private void trvDirFile_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Returning true keeps the selection on an entry whose login or password is blank, so
            // the error icon stays until the field is filled.
            e.Cancel = this.SaveInfoFileFromPanel();
        }

        /// <summary>
        /// Prompts for a password and retries until the file opens or the prompt is cancelled. Each
        /// attempt decrypts to a temporary file, deserializes the UserFile and rebuilds the tree: a
        /// root keyed by the file name, then for each entry the directories of its DirPath, reusing
        /// nodes with the same key, ending in a leaf with image 2 whose Tag is the PassDescr.
        /// </summary>
        private void OpenPPMFile(string fileName)
        {
            bool isOpened = false;
            fPassInput input = new fPassInput();
            input.ShowDialog(this);
            // input.isOK drives the loop: a cancelled prompt ends it, and a successful open sets
            // it false in the finally block.
            while (input.isOK)
            {
                Crypto crypto = new Crypto();
                FileStream serializationStream = null;
                try
                {
                    string tempFile = crypto.CryptoFile(fileName, input.TbPass.Text, Crypto.CryptoDirection.Decrypt);
                    serializationStream = File.Open(tempFile, FileMode.Open);
                    BinaryFormatter formatter = new BinaryFormatter();
                    this.UfObj = (UserFile)formatter.Deserialize(serializationStream);
                    this.UfObj.FullPath = fileName;
                    this.TrvDirFile.Nodes.Clear();
                    this.trvDirFile.Nodes.Add(Path.GetFileName(fileName), Path.GetFileName(fileName), 0, 1);
                    foreach (PassDescr descr in this.UfObj.ArrPassDescr)
                    {
                        string dirPath = descr.DirPath;
                        int startIndex = 0;
                        // Example: DirPath "a.ppmf\Mail\Box" gives index 6 and key "a.ppmf"; the
                        // loop then finds the backslash at 11 and adds directory "Mail", and from
                        // startIndex 12 no backslash is left, so "Box" becomes the leaf.
                        int index = dirPath.IndexOf(@"\", startIndex);
                        string key = dirPath.Substring(startIndex, index - startIndex);
                        TreeNode node = null;
                        // The first segment is matched against top-level keys, so it normally hits
                        // the root added above; an entry whose first segment differs from the
                        // current file name gets a separate top-level node.
                        if (!this.TrvDirFile.Nodes.ContainsKey(key))
                        {
                            node = this.trvDirFile.Nodes.Add(key, key, 0, 1);
                        }
                        else
                        {
                            node = this.trvDirFile.Nodes[key];
                        }
                        node.ContextMenuStrip = this.nodeMenu;
                        do
                        {
                            startIndex = index + 1;
                            index = dirPath.IndexOf(@"\", startIndex);
                            // Another backslash after startIndex means the segment is a directory;
                            // the last segment becomes the entry leaf, which is always added anew,
                            // so two entries with the same name in one directory give two leaves.
                            if (dirPath.IndexOf(@"\", startIndex) > 0)
                            {
                                key = dirPath.Substring(startIndex, index - startIndex);
                                if (!node.Nodes.ContainsKey(key))
                                {
                                    node = node.Nodes.Add(key, key, 0, 1);
                                }
                                else
                                {
                                    node = node.Nodes[key];
                                }
                                node.ContextMenuStrip = this.nodeMenu;
                            }
                            else
                            {
                                key = dirPath.Substring(startIndex);
                                node = node.Nodes.Add(key, key, 2, 2);
                                node.ContextMenuStrip = this.nodeMenu;
                                node.Tag = descr;
                            }
                        }
                        while (dirPath.IndexOf(@"\", startIndex) > 0);
                    }
                    serializationStream.Close();
                    crypto.Dispose();
                    this.UfObj.FullPath = fileName;
                    this.SetMenuEnabled();
                    this.statLabel.Text = "File opened";
                    isOpened = true;
                }
                catch (SerializationException)
                {
                    // A wrong password shows up as a deserialization or text-decoding failure,
                    // both reported as an incorrect password; other errors show their own message,
                    // and in each failing case the prompt is shown again.
                    MessageBox.Show("Password incorrect!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (DecoderFallbackException)
                {
                    MessageBox.Show("Password incorrect!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    // Runs on success and failure alike, so the stream is closed and the Crypto
                    // object disposed even when deserializing throws.
                    if (serializationStream != null)
                    {
                        serializationStream.Close();
                    }
                    crypto.Dispose();
                    if (!isOpened)
                    {
                        input.ShowDialog(this);
                    }
                    else
                    {
                        input.isOK = false;
                    }
                }
            }
            // isOpened is false here only after the prompt was cancelled, and the menus then go to
            // the no-file state.
            if (!isOpened)
            {
                this.SetMenuDisabled();
            }
        }

        private void startWithWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (registry.EvnodexRegistry reg = new registry.EvnodexRegistry(registry.RegBaseKey.LocalMachine, RegPath.runPath))
            {
                // CheckOnClick flips Checked before Click runs, so the item already shows the new
                // choice: checked stores the executable path under the run key, unchecked removes
                // it.
                if (this.startWithWindowsToolStripMenuItem.Checked)
                {
                    reg.Put(RegPath.runName, Application.ExecutablePath);
                }
                else
                {
                    reg.Del(RegPath.runName);
                }
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (registry.EvnodexRegistry reg = new registry.EvnodexRegistry(registry.RegBaseKey.LocalMachine, RegPath.programmPath))
            {
                // The stored value is the product version, but fMain_Load only tests whether it
                // exists.
                if (this.checkForUpdatesToolStripMenuItem.Checked)
                {
                    reg.Put(RegPath.updateName, Application.ProductVersion);
                }
                else
                {
                    reg.Del(RegPath.updateName);
                }
            }
        }

        private void bCLog_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects an empty string, so an empty field is only reported in the
            // status bar.
            if (this.tbLogin.Text.Length != 0)
            {
                Clipboard.SetText(this.tbLogin.Text);
                this.statLabel.Text = "Login in clipboard";
            }
            else
            {
                this.statLabel.Text = "Login is empty";
            }
        }

        private void bCPass_Click(object sender, EventArgs e)
        {
            // Same pattern as bCLog_Click, for the password box.
            if (this.tbPass.Text.Length != 0)
            {
                Clipboard.SetText(this.tbPass.Text);
                this.statLabel.Text = "Password in clipboard";
            }
            else
            {
                this.statLabel.Text = "Password is empty";
            }
        }

        private void bCURL_Click(object sender, EventArgs e)
        {
            // Same pattern as bCLog_Click, for the URL box.
            if (this.tbURL.Text.Length != 0)
            {
                Clipboard.SetText(this.tbURL.Text);
                this.statLabel.Text = "URL in clipboard";
            }
            else
            {
                this.statLabel.Text = "URL is empty";
            }
        }

        private void bCOther_Click(object sender, EventArgs e)
        {
            // Same pattern as bCLog_Click, for the multiline Other box.
            if (this.tbOther.Text.Length != 0)
            {
                Clipboard.SetText(this.tbOther.Text);
                this.statLabel.Text = "Other information in clipboard";
            }
            else
            {
                this.statLabel.Text = "Other is empty";
            }
        }

        private void fMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the application once the main form has really closed, which only a deliberate
            // exit or shutdown allows.
            Application.Exit();
        }

        private void setFileAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (registry.EvnodexRegistry reg = new registry.EvnodexRegistry(registry.RegBaseKey.LocalMachine, RegPath.programmPath))
            {
                // Stores the open file's full path as the default that fMain_Load opens at
                // startup.
                reg.Put(RegPath.defaultFileName, this.UfObj.FullPath);
                MessageBox.Show("File set as default", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void trvDirFile_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The root node's text is the file name and the first segment of each saved DirPath,
            // so renaming it is refused.
            if (e.Node.Level == 0)
            {
                e.CancelEdit = true;
                this.statLabel.Text = "You cann't edit root element!";
            }
        }

        private void buyProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each About link hands a web address to the shell, which opens it with the default
            // handler.
            Process.Start(@"https://www.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID");
        }

        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.vault-product.example");
        }

        private void otherProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.software-vendor.example");
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu and toolbar Save write without asking.
            this.SaveOpenedFile(false);
        }

        private void nodeMenu_Opening(object sender, CancelEventArgs e)
        {
            // With nothing selected the node menu's actions would have no target, so the menu is
            // not shown.
            if (this.trvDirFile.SelectedNode == null)
            {
                e.Cancel = true;
            }
        }

        private void statLabel_TextChanged(object sender, EventArgs e)
        {
            // A status message starts the 3000 ms timer only when it is idle, so a second message
            // within that span is cleared at the first message's deadline.
            if (!this.timerStatusLabelChange.Enabled)
            {
                this.timerStatusLabelChange.Enabled = true;
                this.timerStatusLabelChange.Start();
            }
        }

        private void timerStatusLabelChange_Tick(object sender, EventArgs e)
        {
            // The text is reset while the timer is still enabled, so the TextChanged it raises
            // does not restart the timer; disabling afterwards leaves it idle for the next
            // message.
            this.statLabel.Text = "none";
            this.timerStatusLabelChange.Enabled = false;
        }

        private void tbLogin_Leave(object sender, EventArgs e)
        {
            // Shared by the login and password boxes: leaving either writes the panel back into
            // the selected entry.
            this.SaveInfoFileFromPanel();
        }

        private bool SaveInfoFileFromPanel()
        {
            // Copies the panel into the selected entry leaf and returns true when the entry must
            // not be left because login or password is blank, marking that box with an error icon.
            // No selection, a directory or a leaf without a Tag returns false with nothing copied;
            // URL and Other may be empty.
            if ((this.TrvDirFile.SelectedNode != null) && (this.TrvDirFile.SelectedNode.ImageIndex == 2))
            {
                if (this.tbLogin.Text == "")
                {
                    this.eProv.SetError(this.tbLogin, "Blank login");
                    return true;
                }
                // Error icons are cleared only once the login passes, so an earlier password icon
                // stays while the login is blank.
                this.eProv.Clear();
                if (this.tbPass.Text == "")
                {
                    this.eProv.SetError(this.tbPass, "Blank password");
                    return true;
                }
                if (this.TrvDirFile.SelectedNode.Tag != null)
                {
                    (this.TrvDirFile.SelectedNode.Tag as PassDescr).Login = this.tbLogin.Text;
                    (this.TrvDirFile.SelectedNode.Tag as PassDescr).Password = this.tbPass.Text;
                    (this.TrvDirFile.SelectedNode.Tag as PassDescr).URL = this.tbURL.Text;
                    (this.TrvDirFile.SelectedNode.Tag as PassDescr).OtherInfo = this.tbOther.Text;
                    return false;
                }
            }
            return false;
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Help.chm is opened from the executable's folder.
            Process.Start(Application.StartupPath + @"\Help.chm");
        }

        private void openProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores from the tray: hides the tray icon, shows the form and leaves the minimized
            // state that hid it.
            this.niTray.Visible = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void closeProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.isRealyClose = true;
            this.Close();
        }

        private void fMain_Resize(object sender, EventArgs e)
        {
            // Any minimize, including the one fMain_FormClosing forces, hides the window and shows
            // the tray icon.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.niTray.Visible = true;
                this.Hide();
            }
        }

        private void niTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same restore as the tray menu's Open program item.
            this.niTray.Visible = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }
    }
}
