/*
 * Runs the main window of a mutation-testing front end, built from a project tree, a read-only C#
 * source viewer and a list of mutation results. Menu and toolbar handlers ask the shared
 * ProcessControler to create, open, save, close, instrument or analyze a project, then call
 * BindTree to rebuild the tree from controler.ResultTree and to enable or disable commands.
 * Selecting a file node loads its code into the editor and colours its spots. A mouse-up in the
 * editor turns the click into a document offset, and BindBugList lists the mutants at that offset.
 * Tree nodes carry their FileRecord or ITreeElement in Tag, and the handlers rely on that to link
 * the views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Nester.Engine.Settings;
using Nester.Rewriter;
using Nester.UI.IconHelper;
using Nester.UIControllers;

namespace Nester.UI
{
    internal class MainWindow : Form
    {
        #region Fields (2) 

        /// <summary>
        /// Holds the project state that every handler reads (IsProjectLoaded, Project, ResultTree,
        /// ProjectFilePath); it is disposed when the form closes.
        /// </summary>
        private readonly ProcessControler controler;
        /// <summary>
        /// Supplies the image indexes for tree nodes by adding per-file icons to iconList at run
        /// time.
        /// </summary>
        private readonly IconListManager iconManager;

        #endregion Fields 

        #region Main (2) 

        /// <summary>
        /// Visual styles are enabled before any window is created, and ShowDialog runs a modal
        /// loop, so Main returns only after the window closes.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            new MainWindow().ShowDialog();
        }

        /**
         *  @description represents the external interface
         * */
        public static int Start(string param)
        {
            // Entry point for outside callers; the window runs on its own STA thread, which
            // Windows Forms and the common file dialogs require, and Join blocks the caller until
            // the user closes the window, after which 0 is returned.
            Utils.ProgramFolder.ResolveAssembliesHere();
            Thread thread = new Thread(Main);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return 0;
        }

        #endregion Main 

        #region Constructor (1) 

        /// <summary>
        /// Order matters: InitializeComponent must create iconList and teCtrl before the icon
        /// manager, highlighting and mouse hook can use them.
        /// </summary>
        private MainWindow()
        {
            controler = new ProcessControler();

            InitializeComponent();

            /* init file icons */
            iconManager = new IconListManager(iconList, IconReader.IconSize.Small);

            MutationEngine.NesterServer.SetupNesterServer();
            teCtrl.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
            teCtrl.Document.ReadOnly = true;

            // The handler goes on the inner TextArea because clicks on the text land there rather
            // than on the outer control.
            teCtrl.ActiveTextAreaControl.TextArea.MouseUp += teCtrl_MouseUp;
        }

        #endregion Constructor 

        #region Private Methods (26) 

        /// <summary>
        /// Unlike plain Save, this always shows the dialog, starting in the current project's
        /// folder when it has a path; cancelling leaves the path and the saved file untouched.
        /// </summary>
        private void saveProjectAs()
        {
            // early returns
            if (!controler.IsProjectLoaded)
                return;

            // setup starting dir
            if (controler.ProjectFilePath.Length > 0)
                saveProjectDialog.InitialDirectory = Path.GetDirectoryName(controler.ProjectFilePath);

            if (saveProjectDialog.ShowDialog() == DialogResult.OK)
            {
                controler.ProjectFilePath = saveProjectDialog.FileName;
                controler.RunSaveProjectProcess();
            }
        }

        /// <summary>
        /// The enum's integer value picks the colour, so 0 gives LightGreen, 1 LightPink and 2
        /// LightBlue; spots marked None get no marker, and Pos/Length are used as document offsets.
        /// </summary>
        private void DoCodeColoring(FileRecord file)
        {
            Color[] defColors = { Color.LightGreen, Color.LightPink, Color.LightBlue };
            foreach (CodeSpot spot in file.Spots)
                if (spot.Color != CodeSpot.CodeColor.None)
                    teCtrl.Document.MarkerStrategy.AddMarker(
                        new TextMarker(spot.Location.Pos, spot.Location.Length,
                                       TextMarkerType.SolidBlock,
                                       defColors[(int)spot.Color]));
        }

        /// <summary>
        /// Clears the list first, so each early return leaves it empty; it then adds one group per
        /// MutationTestRecord covering the offset, with one item per mutant.
        /// </summary>
        private void BindBugList(int offset)
        {
            lvBugs.Items.Clear();
            lvBugs.Groups.Clear();

            // fetch info
            var selectedNode = tvFileTree.SelectedNode;
            if (selectedNode == null) return;

            FileRecord fileRecord = selectedNode.Tag as FileRecord;
            if (fileRecord == null) return;

            foreach (var spot in fileRecord.GetPositionTips(offset))
            {
                var mutant = spot as MutationTestRecord;
                if (mutant != null)
                {
                    var group = new ListViewGroup(mutant.Mutation.Transform);
                    CodeLoc ml = mutant.Mutation.Location;
                    // The original text is read from the editor at the mutation's location, so the
                    // editor must already hold this file's code.
                    string origStr = teCtrl.Document.GetText(ml.Pos, ml.Length);
                    foreach (SingleMutant mut in mutant.Mutants)
                    {
                        var item = new ListViewItem(group);
                        switch (mut.Result)
                        {
                            // Uncovered mutants show only a message and no icon; result values
                            // without a case are added with empty text.
                            case MutationTestResult.NeverHit:
                                item.Text = "Call site not covered by test suite";
                                break;
                            case MutationTestResult.Killed:
                            case MutationTestResult.Survived:
                                item.Text = mut.MutatedValue(origStr);
                                // The result value is used directly as the icon index, so Killed
                                // and Survived must line up with bugIconLIst (index 0 killed, 1
                                // survived).
                                item.ImageIndex = (int)mut.Result;
                                break;
                        }
                        lvBugs.Items.Add(item);
                    }
                    lvBugs.Groups.Add(group);
                }
            }
        }

        /// <summary>
        /// Nodes for files that have a path get their file-type icon; all other nodes get an open
        /// or closed folder icon according to their expansion state.
        /// </summary>
        private void SetUpIcon(TreeNode node)
        {
            FileRecord fileTag = node.Tag as FileRecord;
            if (fileTag != null && fileTag.FilePath != null)
                node.ImageIndex = iconManager.AddFileIcon(fileTag.FilePath);
            else
            {
                node.ImageIndex = node.IsExpanded
                                      ? iconManager.OpenFolderIcon
                                      : iconManager.ClosedFolderIcon;
            }
            // Keeps the icon unchanged when the node is selected.
            node.SelectedImageIndex = node.ImageIndex;
        }

        /// <summary>
        /// Rebuilds the whole tree from the controller's result tree and resets command
        /// availability and the mutation list.
        /// </summary>
        private void BindTree()
        {
            tvFileTree.Nodes.Clear();

            if (controler.ResultTree != null)
            {
                teCtrl.Text = "";
                teCtrl.Refresh();
                tvFileTree.Nodes.Add(controler.ResultTree.MakeTree());
                // The root is expanded before the icon walk, so the root gets the open-folder
                // icon.
                tvFileTree.TopNode.Expand();
                TreeHelper.TravelAroundTree(tvFileTree, SetUpIcon);
            }

            // Most project commands depend on IsProjectLoaded, while Instrument depends only on a
            // Project object existing.
            mnuClose.Enabled = mnuSave.Enabled = mnuSaveAs.Enabled = tsbSave.Enabled = mnuInstrument.Enabled = mnuAnalyzeAll.Enabled = tsbMutation.Enabled = controler.IsProjectLoaded;
            tsbInstrument.Enabled = controler.Project != null;

            // Without a result tree the branch above did not clear the editor, so it is cleared
            // here.
            if (controler.ResultTree == null)
                teCtrl.Text = "";

            BindBugList(0);
        }

        /// <summary>
        /// Reloads the editor for a file: old markers go before the new text is set, and colouring
        /// follows so the markers apply to the new document.
        /// </summary>
        private void SyncProjectAndSrcViews(FileRecord file)
        {
            Control.CheckForIllegalCrossThreadCalls = false;

            BindBugList(0);

            if (file != null && file.FilePath != null)
            {
                teCtrl.Document.MarkerStrategy.RemoveAll(a => true);

                teCtrl.Text = file.GetCode();

                DoCodeColoring(file);

                teCtrl.Refresh();
            }
        }

        /// <summary>
        /// Shows the element's name together with its results; it returns quietly for null nodes or
        /// nodes whose Tag is not an ITreeElement.
        /// </summary>
        private static void BindNodeText(TreeNode node)
        {
            if (node == null) return;

            var itel = node.Tag as ITreeElement;
            if (itel != null)
                node.Text = itel.NameWithResults;
        }

        /// <summary>
        /// Prompts only for a loaded project that has never been saved (empty path); projects with
        /// a path are not prompted.
        /// </summary>
        private void SaveIfNeeded()
        {
            if (controler.IsProjectLoaded && controler.ProjectFilePath.Length == 0 &&
                MessageBox.Show("Do you want to save current project?", "Save a project", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
                saveProjectAs();
        }

        private void mnuFileNewProject_Click(object sender, EventArgs e)
        {
            controler.CreateNewProject();
            BindTree();
        }

        /// <summary>
        /// Only file nodes load into the editor; selecting a folder leaves the current source
        /// shown.
        /// </summary>
        private void tvFileTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is FileRecord)
                SyncProjectAndSrcViews((FileRecord) e.Node.Tag);
        }

        /// <summary>
        /// Mouse coordinates are shifted by the text view's drawing origin, then turned into a
        /// line/column position and a character offset, so the list shows the mutants under the
        /// click.
        /// </summary>
        private void teCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            TextArea area = teCtrl.ActiveTextAreaControl.TextArea;

            Point logicPos = area.TextView.GetLogicalPosition(
                e.Location.X - area.TextView.DrawingPosition.X, 
                e.Location.Y - area.TextView.DrawingPosition.Y
            );

            BindBugList(teCtrl.Document.PositionToOffset(logicPos));
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The context menu opens only for a selected leaf node; a missing selection or a node with
        /// children cancels it.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = tvFileTree.SelectedNode == null || tvFileTree.SelectedNode.Nodes.Count != 0;
        }

        /// <summary>
        /// Analyzes one file: the settings carry its path, and on success the node and its
        /// ancestors get fresh labels and the editor is reloaded with new colouring.
        /// </summary>
        private void TsmiMutateAnalysis_Click(object sender, EventArgs e)
        {
            var selectedNode = tvFileTree.SelectedNode;
            FileRecord currentFile = selectedNode.Tag as FileRecord;
            if (currentFile != null)
            {
                MutationAnalysisSettings.Current = new MutationAnalysisSettings(currentFile.FilePath);
                if (controler.RunAnalysisProcess() == ProcessResult.OK)
                {
                    TreeHelper.TravelAroundAncestors(selectedNode, BindNodeText);
                    SyncProjectAndSrcViews(currentFile);
                }
            }
        }

        /// <summary>
        /// Asks for a path only when the project has none yet, then runs the save process.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // early returns
            if (!controler.IsProjectLoaded)
                return;

            if (controler.ProjectFilePath.Length == 0 && saveProjectDialog.ShowDialog() == DialogResult.OK)
                controler.ProjectFilePath = saveProjectDialog.FileName;

            controler.RunSaveProjectProcess();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProjectAs();
        }

        private void nesterProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveIfNeeded();

            // The chosen path is stored on the controller before the open process, which loads
            // from it.
            if (openProjectDialog.ShowDialog() == DialogResult.OK)
            {
                controler.ProjectFilePath = openProjectDialog.FileName;
                controler.RunOpenProjectProcess();
                BindTree();
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveIfNeeded();
            controler.RunCloseProjectProcess();
            BindTree();
        }

        /// <summary>
        /// A right-click selects the node under the cursor, so the context menu's Opening check and
        /// Analyze Single act on that node.
        /// </summary>
        private void tvFileTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode selectedNode = tvFileTree.GetNodeAt(e.X, e.Y);
                if (selectedNode != null)
                {
                    tvFileTree.SelectedNode = selectedNode;
                }
            }
        }

        private void tvFileTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            SetUpIcon(e.Node);
        }

        private void tvFileTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            SetUpIcon(e.Node);
        }

        /// <summary>
        /// Bound to "Save Results as XML": the generator's own filters replace the designer's,
        /// every tree node is passed to it, and the 1-based FilterIndex is turned into a 0-based
        /// format index.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // early returns
            if (controler.Project == null)
                return;

            var resultsGenerator = new XMLResultsGenerator(controler.Project.TestCases);
            saveResultsDialog.Filter = resultsGenerator.GetFilters();
            if (saveResultsDialog.ShowDialog() == DialogResult.OK)
            {
                TreeHelper.TravelAroundTree(tvFileTree, resultsGenerator.GenerateResults);
                resultsGenerator.Save(saveResultsDialog.FileName, saveResultsDialog.FilterIndex - 1);
            }
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }


        private void tsbInstrument_Click(object sender, EventArgs e)
        {
            controler.DoInstrumentation();
            BindTree();
        }

        /// <summary>
        /// Analyzes the whole project: the settings get no file path, and on success the entire
        /// tree is rebuilt.
        /// </summary>
        private void tsbMutation_Click(object sender, EventArgs e)
        {
            MutationAnalysisSettings.Current = new MutationAnalysisSettings();
            if (controler.RunAnalysisProcess() == ProcessResult.OK)
                BindTree();
        }

        /// <summary>
        /// Offers to save, then disposes the controller; any exception is ignored so the form can
        /// still close.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                SaveIfNeeded();
                if (controler != null)
                {
                    controler.Dispose();
                }
            }
            catch (Exception)
            { }
        }

        #endregion Private Methods 

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the ImageLists and the context menu created with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem mnuNewProject;
        private SplitContainer splitContainer1;
        private TreeView tvFileTree;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem mnuOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem mnuInstrument;
        private ToolStrip toolStrip;
        private ToolStripButton tsbInstrument;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbMutation;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel2;
        private ToolStripMenuItem mnuAnalyzeAll;
        private ToolStripMenuItem mnuAnalyzeSelected;
        private ToolStripMenuItem mnuSaveResultsXml;
        private ToolStripMenuItem mnuEdit;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem tsmiMutateAnalysis;
        private ToolStripMenuItem openVSProjectSolutionToolStripMenuItem1;
        private ToolStripMenuItem mnuOpenNesterProject;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSaveAs;
        private SaveFileDialog saveProjectDialog;
        private OpenFileDialog openProjectDialog;
        private ToolStripMenuItem mnuClose;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem excludeFromProjectToolStripMenuItem;
        private ImageList iconList;
        private ListView lvBugs;
        /// <summary>
        /// Icon order is 0 killed, 1 survived, which BindBugList uses through the result value.
        /// </summary>
        private ImageList bugIconLIst;
        private SaveFileDialog saveResultsDialog;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuAbout;
        private StatusStrip statusStrip;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel3;
        private TextEditorControl teCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The left split holds the tree above the mutation list, and the right split holds the
        /// editor; several menu items share handlers with toolbar buttons, and commands that start
        /// disabled are enabled later by BindTree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainWindow));
            this.toolStripContainer1 = new ToolStripContainer();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.tvFileTree = new TreeView();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.tsmiMutateAnalysis = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.excludeFromProjectToolStripMenuItem = new ToolStripMenuItem();
            this.iconList = new ImageList(this.components);
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.lvBugs = new ListView();
            this.bugIconLIst = new ImageList(this.components);
            this.teCtrl = new TextEditorControl();
            this.toolStrip3 = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStrip = new ToolStrip();
            this.tsbNew = new ToolStripButton();
            this.tsbOpen = new ToolStripButton();
            this.tsbSave = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsbInstrument = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbMutation = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.mnuNewProject = new ToolStripMenuItem();
            this.mnuOpen = new ToolStripMenuItem();
            this.openVSProjectSolutionToolStripMenuItem1 = new ToolStripMenuItem();
            this.mnuOpenNesterProject = new ToolStripMenuItem();
            this.mnuClose = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuSave = new ToolStripMenuItem();
            this.mnuSaveAs = new ToolStripMenuItem();
            this.mnuSaveResultsXml = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.mnuExit = new ToolStripMenuItem();
            this.projectToolStripMenuItem = new ToolStripMenuItem();
            this.mnuEdit = new ToolStripMenuItem();
            this.mnuInstrument = new ToolStripMenuItem();
            this.mnuAnalyzeAll = new ToolStripMenuItem();
            this.mnuAnalyzeSelected = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuAbout = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.saveProjectDialog = new SaveFileDialog();
            this.openProjectDialog = new OpenFileDialog();
            this.saveResultsDialog = new SaveFileDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.toolStrip);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStrip);
            this.toolStripContainer1.ContentPanel.Size = new Size(762, 483);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new Size(762, 508);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 47);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.teCtrl);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip3);
            this.splitContainer1.Size = new Size(762, 414);
            this.splitContainer1.SplitterDistance = 212;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tvFileTree);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip2);
            this.splitContainer2.Panel2.BackColor = SystemColors.Window;
            this.splitContainer2.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer2.Panel2.Controls.Add(this.lvBugs);
            this.splitContainer2.Size = new Size(212, 414);
            this.splitContainer2.SplitterDistance = 196;
            this.splitContainer2.TabIndex = 1;
            this.splitContainer2.TabStop = false;
            // 
            // tvFileTree
            // 
            this.tvFileTree.ContextMenuStrip = this.contextMenuStrip;
            this.tvFileTree.Dock = DockStyle.Fill;
            this.tvFileTree.HideSelection = false;
            this.tvFileTree.HotTracking = true;
            this.tvFileTree.ImageIndex = 0;
            this.tvFileTree.ImageList = this.iconList;
            this.tvFileTree.Location = new Point(0, 16);
            this.tvFileTree.Name = "tvFileTree";
            this.tvFileTree.SelectedImageIndex = 0;
            this.tvFileTree.Size = new Size(212, 180);
            this.tvFileTree.TabIndex = 0;
            this.tvFileTree.AfterCollapse += new TreeViewEventHandler(this.tvFileTree_AfterCollapse);
            this.tvFileTree.AfterSelect += new TreeViewEventHandler(this.tvFileTree_AfterSelect);
            this.tvFileTree.AfterExpand += new TreeViewEventHandler(this.tvFileTree_AfterExpand);
            this.tvFileTree.MouseDown += new MouseEventHandler(this.tvFileTree_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.tsmiMutateAnalysis,
                this.toolStripSeparator5,
                this.excludeFromProjectToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new Size(151, 54);
            this.contextMenuStrip.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // tsmiMutateAnalysis
            // 
            this.tsmiMutateAnalysis.Name = "tsmiMutateAnalysis";
            this.tsmiMutateAnalysis.Size = new Size(150, 22);
            this.tsmiMutateAnalysis.Text = "Analyze Single";
            this.tsmiMutateAnalysis.Click += new EventHandler(this.TsmiMutateAnalysis_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(147, 6);
            // 
            // excludeFromProjectToolStripMenuItem
            // 
            this.excludeFromProjectToolStripMenuItem.Enabled = false;
            this.excludeFromProjectToolStripMenuItem.Name = "excludeFromProjectToolStripMenuItem";
            this.excludeFromProjectToolStripMenuItem.Size = new Size(150, 22);
            this.excludeFromProjectToolStripMenuItem.Text = "Exclude From Project";
            // 
            // iconList
            // 
            this.iconList.ColorDepth = ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new Size(16, 16);
            this.iconList.TransparentColor = Color.Transparent;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1});
            this.toolStrip2.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(212, 16);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(77, 13);
            this.toolStripLabel1.Text = "Project view";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel3});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(212, 16);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(135, 13);
            this.toolStripLabel3.Text = "Mutations Information";
            // 
            // lvBugs
            // 
            this.lvBugs.Alignment = ListViewAlignment.SnapToGrid;
            this.lvBugs.Dock = DockStyle.Fill;
            this.lvBugs.LargeImageList = this.bugIconLIst;
            this.lvBugs.Location = new Point(0, 0);
            this.lvBugs.Name = "lvBugs";
            this.lvBugs.Size = new Size(212, 214);
            this.lvBugs.TabIndex = 1;
            this.lvBugs.TabStop = false;
            this.lvBugs.UseCompatibleStateImageBehavior = false;
            this.lvBugs.View = View.Tile;
            // 
            // bugIconLIst
            // 
            this.bugIconLIst.ImageStream = (ImageListStreamer)resources.GetObject("bugIconLIst.ImageStream");
            this.bugIconLIst.TransparentColor = Color.Transparent;
            this.bugIconLIst.Images.SetKeyName(0, "killed.ico");
            this.bugIconLIst.Images.SetKeyName(1, "Survivied.ico");
            // 
            // teCtrl
            // 
            this.teCtrl.BorderStyle = BorderStyle.Fixed3D;
            this.teCtrl.Dock = DockStyle.Fill;
            this.teCtrl.EnableFolding = false;
            this.teCtrl.IsIconBarVisible = false;
            this.teCtrl.Location = new Point(0, 16);
            this.teCtrl.Name = "teCtrl";
            this.teCtrl.ShowInvalidLines = false;
            this.teCtrl.ShowMatchingBracket = false;
            this.teCtrl.ShowEOLMarkers = false;
            this.teCtrl.ShowSpaces = false;
            this.teCtrl.ShowVRuler = false;
            this.teCtrl.Size = new Size(548, 398);
            this.teCtrl.TabIndex = 2;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel2});
            this.toolStrip3.LayoutStyle = ToolStripLayoutStyle.Table;
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(548, 16);
            this.toolStrip3.TabIndex = 1;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(105, 13);
            this.toolStripLabel2.Text = "Source code view";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsbNew,
                this.tsbOpen,
                this.tsbSave,
                this.toolStripSeparator4,
                this.tsbInstrument,
                this.toolStripSeparator2,
                this.tsbMutation,
                this.toolStripSeparator6});
            this.toolStrip.Location = new Point(0, 22);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(762, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = (Image)resources.GetObject("tsbNew.Image");
            this.tsbNew.ImageTransparentColor = Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new Size(23, 22);
            this.tsbNew.Text = "New Project (Ctrl+N)";
            this.tsbNew.Click += new EventHandler(this.mnuFileNewProject_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = (Image)resources.GetObject("tsbOpen.Image");
            this.tsbOpen.ImageTransparentColor = Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new Size(23, 22);
            this.tsbOpen.Text = "Open Nester Project";
            this.tsbOpen.Click += new EventHandler(this.nesterProjectToolStripMenuItem_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSave.Enabled = false;
            this.tsbSave.Image = (Image)resources.GetObject("tsbSave.Image");
            this.tsbSave.ImageTransparentColor = Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new Size(23, 22);
            this.tsbSave.Text = "Save Project";
            this.tsbSave.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tsbInstrument
            // 
            this.tsbInstrument.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbInstrument.Enabled = false;
            this.tsbInstrument.Image = (Image)resources.GetObject("tsbInstrument.Image");
            this.tsbInstrument.ImageTransparentColor = Color.Magenta;
            this.tsbInstrument.Name = "tsbInstrument";
            this.tsbInstrument.Size = new Size(23, 22);
            this.tsbInstrument.Text = "Instrument";
            this.tsbInstrument.Click += new EventHandler(this.tsbInstrument_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbMutation
            // 
            this.tsbMutation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbMutation.Enabled = false;
            this.tsbMutation.Image = (Image)resources.GetObject("tsbMutation.Image");
            this.tsbMutation.ImageTransparentColor = Color.Magenta;
            this.tsbMutation.Name = "tsbMutation";
            this.tsbMutation.Size = new Size(23, 22);
            this.tsbMutation.Text = "Analyze All";
            this.tsbMutation.Click += new EventHandler(this.tsbMutation_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripStyle = ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.projectToolStripMenuItem,
                this.mnuHelp});
            this.menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(3, 2, 0, 3);
            this.menuStrip1.Size = new Size(762, 22);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuNewProject,
                this.mnuOpen,
                this.mnuClose,
                this.toolStripSeparator1,
                this.mnuSave,
                this.mnuSaveAs,
                this.mnuSaveResultsXml,
                this.toolStripSeparator3,
                this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 17);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // mnuNewProject
            // 
            this.mnuNewProject.Name = "mnuNewProject";
            this.mnuNewProject.ShortcutKeys = Keys.Control | Keys.N;
            this.mnuNewProject.Size = new Size(184, 22);
            this.mnuNewProject.Text = "&New Project...";
            this.mnuNewProject.Click += new EventHandler(this.mnuFileNewProject_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.DropDownItems.AddRange(new ToolStripItem[] {
                this.openVSProjectSolutionToolStripMenuItem1,
                this.mnuOpenNesterProject});
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new Size(184, 22);
            this.mnuOpen.Text = "Open";
            // 
            // openVSProjectSolutionToolStripMenuItem1
            // 
            this.openVSProjectSolutionToolStripMenuItem1.Enabled = false;
            this.openVSProjectSolutionToolStripMenuItem1.Name = "openVSProjectSolutionToolStripMenuItem1";
            this.openVSProjectSolutionToolStripMenuItem1.Size = new Size(206, 22);
            this.openVSProjectSolutionToolStripMenuItem1.Text = "&Open VS Project/Solution...";
            // 
            // mnuOpenNesterProject
            // 
            this.mnuOpenNesterProject.Name = "mnuOpenNesterProject";
            this.mnuOpenNesterProject.Size = new Size(206, 22);
            this.mnuOpenNesterProject.Text = "Nester Project...";
            this.mnuOpenNesterProject.Click += new EventHandler(this.nesterProjectToolStripMenuItem_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Enabled = false;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new Size(184, 22);
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(181, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.mnuSave.Image = (Image)resources.GetObject("mnuSave.Image");
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new Size(184, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Enabled = false;
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new Size(184, 22);
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // mnuSaveResultsXml
            // 
            this.mnuSaveResultsXml.Name = "mnuSaveResultsXml";
            this.mnuSaveResultsXml.Size = new Size(184, 22);
            this.mnuSaveResultsXml.Text = "&Save Results as XML...";
            this.mnuSaveResultsXml.Click += new EventHandler(this.mnuSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(181, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new Size(184, 22);
            this.mnuExit.Text = "&Exit";
            this.mnuExit.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuEdit,
                this.mnuInstrument,
                this.mnuAnalyzeAll,
                this.mnuAnalyzeSelected});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new Size(53, 17);
            this.projectToolStripMenuItem.Text = "&Project";
            // 
            // mnuEdit
            // 
            this.mnuEdit.Enabled = false;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new Size(156, 22);
            this.mnuEdit.Text = "Edit...";
            // 
            // mnuInstrument
            // 
            this.mnuInstrument.Enabled = false;
            this.mnuInstrument.Image = (Image)resources.GetObject("mnuInstrument.Image");
            this.mnuInstrument.Name = "mnuInstrument";
            this.mnuInstrument.Size = new Size(156, 22);
            this.mnuInstrument.Text = "&Instrument";
            this.mnuInstrument.Click += new EventHandler(this.tsbInstrument_Click);
            // 
            // mnuAnalyzeAll
            // 
            this.mnuAnalyzeAll.Enabled = false;
            this.mnuAnalyzeAll.Image = (Image)resources.GetObject("mnuAnalyzeAll.Image");
            this.mnuAnalyzeAll.Name = "mnuAnalyzeAll";
            this.mnuAnalyzeAll.Size = new Size(156, 22);
            this.mnuAnalyzeAll.Text = "&Analyze All";
            this.mnuAnalyzeAll.Click += new EventHandler(this.tsbMutation_Click);
            // 
            // mnuAnalyzeSelected
            // 
            this.mnuAnalyzeSelected.Enabled = false;
            this.mnuAnalyzeSelected.Name = "mnuAnalyzeSelected";
            this.mnuAnalyzeSelected.Size = new Size(156, 22);
            this.mnuAnalyzeSelected.Text = "Analyze &Selected";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new Size(40, 17);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new Size(103, 22);
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new EventHandler(this.mnuAbout_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new Point(0, 461);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(762, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // saveProjectDialog
            // 
            this.saveProjectDialog.Filter = "Nester projects (*.nst)|*.nst|All files (*.*)|*.*";
            this.saveProjectDialog.RestoreDirectory = true;
            // 
            // openProjectDialog
            // 
            this.openProjectDialog.Filter = "Nester projects (*.nst)|*.nst|All files (*.*)|*.*";
            this.openProjectDialog.RestoreDirectory = true;
            // 
            // saveResultsDialog
            // 
            this.saveResultsDialog.Filter = "Xml(*.xml)|*.xml";
            this.saveResultsDialog.RestoreDirectory = true;
            // 
            // MainWindow
            // 
            this.ClientSize = new Size(762, 508);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "Nester";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
