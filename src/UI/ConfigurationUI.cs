/*
 * Dialog that collects the settings for a new project: a root folder, the checked source files to
 * instrument, one test assembly and a text of excluded name patterns. Choosing a folder fills two
 * trees that load lazily. Each folder node holds one untagged placeholder child until it is first
 * expanded; then its subfolders, and its files with the tree's allowed extensions, are read from
 * disk. Closing with OK is refused until a test assembly file is selected and at least one file is
 * checked.
 */
namespace Nester.UI
{	
	using System;
	using System.IO;
	using System.Windows.Forms;
    using System.Collections.Generic;
    using UIControllers;
    using UI.IconHelper;
    using Rewriter;

	internal partial class ConfigurationUI : Form
	{
		internal ConfigurationUI()
		{
			InitializeComponent();
            iconManager = new IconListManager(iconList, IconReader.IconSize.Small);
            cbxAnalysisType.SelectedIndex = 0;
		}

        internal string UnitTestAssembly
		{
			get { return unitTestAssembly; }
		}

		internal string ProjectRoot 
		{
			get { return txtProjectRoot.Text; }
		}
		
		internal string ExcludedNames
		{
			get { return tbExcludedNames.Text; }
		}
		
		/// <summary>
		/// Recomputed on each read. The walk expands every unloaded folder of tvInstrument from
		/// disk and collects the checked files, so it lists all such files under the root, not only
		/// the visible ones.
		/// </summary>
		internal List<string> IncludedFiles 
		{
			get 
			{
				List<string> includedFiles = new List<string>();
				TreeNodeIterator(tvInstrument.Nodes, delegate(string fileName)
				{
					includedFiles.Add(fileName);
				});
				
				return includedFiles;
			}
		}

	    /// <summary>
	    /// Extensions sit between bars so addFileToTree matches whole entries: a.dll gives |.dll|
	    /// and is kept, while a.pdb gives |.pdb| and is not. The match is case-sensitive, so A.DLL
	    /// is skipped.
	    /// </summary>
	    private const string testAssembliesMask = "|.exe|.dll|";
	    private const string exclusionsMask = "|.cs|";
	    private readonly IconListManager iconManager;
	    // Kept when the dialog closes: Mono's TreeView forgets its selection with its handle.
	    private string unitTestAssembly;
		
		private void ConfigurationUI_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				return;
			}
			// Folder nodes carry a directory path in Tag, so File.Exists rejects them as well as
			// an empty selection.
			if (tvTestAssemblies.SelectedNode == null || !File.Exists((string)tvTestAssemblies.SelectedNode.Tag))
			{
				MessageBox.Show("Specify assembly that contains tests");
				e.Cancel = true;
				return;
			}
			if (IncludedFiles.Count == 0)
			{
				MessageBox.Show("Specify at least one file for mutation");
				e.Cancel = true;
			}
			unitTestAssembly = tvTestAssemblies.SelectedNode.Tag.ToString();
		}

		/// <summary>
		/// Also wired to the form's Shown event, so the folder picker opens as soon as the dialog
		/// appears. Cancelling the picker leaves both trees as they were.
		/// </summary>
		private void btnBrowseDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
			folderBrowser.Description = "Select the root directory of the project you want to test.";
			folderBrowser.ShowNewFolderButton = false;
			if (folderBrowser.ShowDialog(this) == DialogResult.OK)
			{
				string selectedDirectory = folderBrowser.SelectedPath;
				txtProjectRoot.Text = selectedDirectory;
				// The source tree starts fully checked and the test tree unchecked, because loaded
				// children copy their parent's check state.
				loadTree(selectedDirectory, tvInstrument, true);
				loadTree(selectedDirectory, tvTestAssemblies, false);
				// Expanding the new root raises BeforeExpand, which replaces its placeholder with
				// the root's subfolders and its .exe or .dll files.
				tvTestAssemblies.TopNode.Expand();
			}
		}

		private void btnSelectMutations_Click(object sender, EventArgs e)
		{
			using (var selection = new MutationSelectionSubDlg(RewritingEngine.MutationScript.Transformations))
			{
				selection.ShowDialog();
			}
		}

		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			TreeNode rootNode = e.Node;
			foreach (TreeNode node in rootNode.Nodes)
			{
				// Setting a child's Checked raises AfterCheck for that child too, so the state
				// spreads down through every loaded level. Unloaded folders pick it up later in
				// loadChildren.
				node.Checked = rootNode.Checked;
			}
		}

		private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Action == TreeViewAction.Expand)
			{
				TreeNode node = e.Node;
				ExpandNode(node, sender);
			}
		}

		private void tvTestAssemblies_DoubleClick(object sender, EventArgs e)
		{
			// A double click on a folder only expands it.
			if (tvTestAssemblies.SelectedNode == null || !File.Exists((string)tvTestAssemblies.SelectedNode.Tag))
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
		
        private delegate void Receiver(string fileName);

        /// <summary>
        /// Depth-first walk that loads each folder before testing it, so a folder's placeholder is
        /// never taken for a file leaf.
        /// </summary>
        private void TreeNodeIterator(TreeNodeCollection nodeList, Receiver receiver)
		{
			foreach (TreeNode node in nodeList)
			{
				if (!node.IsEditing)
				{
					ExpandNode(node, tvInstrument);
					
				}
				if (node.Nodes.Count == 0)
				{
					// A folder with no source files has no children either.
					if (node.Checked && File.Exists(node.Tag.ToString()))
					{
						receiver(node.Tag.ToString());
					}
				}
				else
				{
					TreeNodeIterator(node.Nodes, receiver);
				}
			}
		}

		private void ExpandNode(TreeNode node, object tree)
		{
			// An unloaded folder is recognised by a single child with no Tag: real nodes get a
			// path in Tag and the placeholder never does. A loaded folder is left alone, so
			// repeated calls read the disk only once.
			if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
			{
				if (tree == tvTestAssemblies)
				{
					loadChildren(node, testAssembliesMask);
				}
				else
				{
					loadChildren(node, exclusionsMask);
				}
			}
		}

		private void loadChildren(TreeNode baseNode, string fileMask)
		{
			baseNode.Nodes.Clear();
			DirectoryInfo dirBase = new DirectoryInfo((string)baseNode.Tag);
			DirectoryInfo[] subDirs = dirBase.GetDirectories();
			foreach (DirectoryInfo dir in subDirs)
			{
				addDirectoryToTree(baseNode.Nodes, dir, baseNode.Checked);
			}
			
			FileInfo[] files = dirBase.GetFiles();
			foreach (FileInfo file in files)
			{
				addFileToTree(file, baseNode, fileMask, baseNode.Checked);
			}
		}

		private void loadTree(string baseDir, TreeView tree, bool defaultCheck)
		{
			tree.Nodes.Clear();
			addDirectoryToTree(tree.Nodes, new DirectoryInfo(baseDir), defaultCheck);
		}
		
		private void addDirectoryToTree(TreeNodeCollection nodes, DirectoryInfo dir, bool defaultCheck)
		{
			TreeNode node = addNode(nodes, dir.Name, defaultCheck, true);
			node.Tag = dir.FullName;

			// Any entry counts, even a file the mask will later hide, so such a folder can expand
			// to nothing.
			if (dir.GetDirectories().Length != 0 || dir.GetFiles().Length != 0)
			{
				//add dummy node so the folder is loaded on first expansion
				node.Nodes.Add(string.Empty);	
			}
		}
		
		private void addFileToTree(FileSystemInfo file, TreeNode parentNode, string fileMask, bool isChecked)
		{
			if (fileMask.Contains("|" + file.Extension + "|"))
			{
				TreeNode node = addNode(parentNode.Nodes, file.Name, isChecked, false);
				node.Tag = file.FullName;
			}
		}

		private TreeNode addNode(TreeNodeCollection nodes, string name, bool isChecked, bool hasChildren)
		{
			TreeNode node = nodes.Add(name);
			node.Text = name;
			
			node.Checked = isChecked;
			node.Tag = this;
            if (iconManager != null)
            {
                if (hasChildren)
                {
                    node.ImageIndex = iconManager.ClosedFolderIcon;
                    node.SelectedImageIndex = iconManager.OpenFolderIcon;
                }
                else
                {
                    node.ImageIndex = iconManager.AddFileIcon(name);
                    node.SelectedImageIndex = iconManager.AddFileIcon(name);
                }
            }
			return node;
		}
	}
}
