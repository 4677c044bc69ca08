namespace Nester.UI
{
	partial class ConfigurationUI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.txtProjectRoot = new System.Windows.Forms.TextBox();
            this.lblProjectRoot = new System.Windows.Forms.Label();
            this.lblTestAssembly = new System.Windows.Forms.Label();
            this.btnBrowseDir = new System.Windows.Forms.Button();
            this.btnRunAnalysis = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.tvInstrument = new System.Windows.Forms.TreeView();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.lblExcludedDir = new System.Windows.Forms.Label();
            this.tvTestAssemblies = new System.Windows.Forms.TreeView();
            this.btnSelectMutations = new System.Windows.Forms.Button();
            this.lblExcludedFiles = new System.Windows.Forms.Label();
            this.tbExcludedNames = new System.Windows.Forms.TextBox();
            this.cbxAnalysisType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtProjectRoot
            // 
            this.txtProjectRoot.Location = new System.Drawing.Point(84, 12);
            this.txtProjectRoot.Name = "txtProjectRoot";
            this.txtProjectRoot.Size = new System.Drawing.Size(314, 20);
            this.txtProjectRoot.TabIndex = 1;
            // 
            // lblProjectRoot
            // 
            this.lblProjectRoot.AutoSize = true;
            this.lblProjectRoot.Location = new System.Drawing.Point(14, 15);
            this.lblProjectRoot.Name = "lblProjectRoot";
            this.lblProjectRoot.Size = new System.Drawing.Size(64, 13);
            this.lblProjectRoot.TabIndex = 0;
            this.lblProjectRoot.Text = "Project &root:";
            // 
            // lblTestAssembly
            // 
            this.lblTestAssembly.AutoSize = true;
            this.lblTestAssembly.Location = new System.Drawing.Point(261, 40);
            this.lblTestAssembly.Name = "lblTestAssembly";
            this.lblTestAssembly.Size = new System.Drawing.Size(131, 13);
            this.lblTestAssembly.TabIndex = 5;
            this.lblTestAssembly.Text = "Assembly containing &tests:";
            // 
            // btnBrowseDir
            // 
            this.btnBrowseDir.Location = new System.Drawing.Point(404, 10);
            this.btnBrowseDir.Name = "btnBrowseDir";
            this.btnBrowseDir.Size = new System.Drawing.Size(91, 23);
            this.btnBrowseDir.TabIndex = 2;
            this.btnBrowseDir.Text = "&Browse...";
            this.btnBrowseDir.Click += new System.EventHandler(this.btnBrowseDir_Click);
            // 
            // btnRunAnalysis
            // 
            this.btnRunAnalysis.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRunAnalysis.Location = new System.Drawing.Point(310, 375);
            this.btnRunAnalysis.Name = "btnRunAnalysis";
            this.btnRunAnalysis.Size = new System.Drawing.Size(91, 23);
            this.btnRunAnalysis.TabIndex = 11;
            this.btnRunAnalysis.Text = "&Instrument";
            // 
            // btnQuit
            // 
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.Location = new System.Drawing.Point(407, 375);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(91, 23);
            this.btnQuit.TabIndex = 12;
            this.btnQuit.Text = "Cancel";
            // 
            // tvInstrument
            // 
            this.tvInstrument.CheckBoxes = true;
            this.tvInstrument.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tvInstrument.ImageIndex = 0;
            this.tvInstrument.ImageList = this.iconList;
            this.tvInstrument.Indent = 19;
            this.tvInstrument.ItemHeight = 16;
            this.tvInstrument.Location = new System.Drawing.Point(12, 60);
            this.tvInstrument.Name = "tvInstrument";
            this.tvInstrument.SelectedImageIndex = 0;
            this.tvInstrument.Size = new System.Drawing.Size(241, 238);
            this.tvInstrument.TabIndex = 4;
            this.tvInstrument.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.tvInstrument.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblExcludedDir
            // 
            this.lblExcludedDir.AutoSize = true;
            this.lblExcludedDir.Location = new System.Drawing.Point(13, 40);
            this.lblExcludedDir.Name = "lblExcludedDir";
            this.lblExcludedDir.Size = new System.Drawing.Size(166, 13);
            this.lblExcludedDir.TabIndex = 3;
            this.lblExcludedDir.Text = "Instrument only the folllowing &files:";
            // 
            // tvTestAssemblies
            // 
            this.tvTestAssemblies.ImageIndex = 0;
            this.tvTestAssemblies.ImageList = this.iconList;
            this.tvTestAssemblies.Location = new System.Drawing.Point(261, 60);
            this.tvTestAssemblies.Name = "tvTestAssemblies";
            this.tvTestAssemblies.SelectedImageIndex = 0;
            this.tvTestAssemblies.Size = new System.Drawing.Size(234, 238);
            this.tvTestAssemblies.TabIndex = 6;
            this.tvTestAssemblies.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.tvTestAssemblies.DoubleClick += new System.EventHandler(this.tvTestAssemblies_DoubleClick);
            // 
            // btnSelectMutations
            // 
            this.btnSelectMutations.Enabled = false;
            this.btnSelectMutations.Location = new System.Drawing.Point(212, 375);
            this.btnSelectMutations.Name = "btnSelectMutations";
            this.btnSelectMutations.Size = new System.Drawing.Size(91, 23);
            this.btnSelectMutations.TabIndex = 10;
            this.btnSelectMutations.Text = "&Advanced...";
            this.btnSelectMutations.Click += new System.EventHandler(this.btnSelectMutations_Click);
            // 
            // lblExcludedFiles
            // 
            this.lblExcludedFiles.AutoSize = true;
            this.lblExcludedFiles.Location = new System.Drawing.Point(12, 305);
            this.lblExcludedFiles.Name = "lblExcludedFiles";
            this.lblExcludedFiles.Size = new System.Drawing.Size(270, 13);
            this.lblExcludedFiles.TabIndex = 7;
            this.lblExcludedFiles.Text = "&Completely ignore files that match the following patterns:";
            // 
            // tbExcludedNames
            // 
            this.tbExcludedNames.Location = new System.Drawing.Point(12, 322);
            this.tbExcludedNames.Multiline = true;
            this.tbExcludedNames.Name = "tbExcludedNames";
            this.tbExcludedNames.Size = new System.Drawing.Size(483, 47);
            this.tbExcludedNames.TabIndex = 8;
            this.tbExcludedNames.Text = "*.suo, *.svn, *.cvs, Debug, Release, obj";
            // 
            // cbxAnalysisType
            // 
            this.cbxAnalysisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAnalysisType.Enabled = false;
            this.cbxAnalysisType.FormattingEnabled = true;
            this.cbxAnalysisType.Items.AddRange(new object[] {
            "Mutation Analysis",
            "Coverage Analysis"});
            this.cbxAnalysisType.Location = new System.Drawing.Point(12, 375);
            this.cbxAnalysisType.Name = "cbxAnalysisType";
            this.cbxAnalysisType.Size = new System.Drawing.Size(191, 21);
            this.cbxAnalysisType.TabIndex = 9;
            // 
            // ConfigurationUI
            // 
            this.AcceptButton = this.btnRunAnalysis;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new System.Drawing.Size(507, 408);
            this.Controls.Add(this.tbExcludedNames);
            this.Controls.Add(this.lblExcludedFiles);
            this.Controls.Add(this.cbxAnalysisType);
            this.Controls.Add(this.btnSelectMutations);
            this.Controls.Add(this.tvTestAssemblies);
            this.Controls.Add(this.lblExcludedDir);
            this.Controls.Add(this.tvInstrument);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnRunAnalysis);
            this.Controls.Add(this.btnBrowseDir);
            this.Controls.Add(this.lblTestAssembly);
            this.Controls.Add(this.lblProjectRoot);
            this.Controls.Add(this.txtProjectRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Project Settings";
            this.Shown += new System.EventHandler(this.btnBrowseDir_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationUI_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private System.Windows.Forms.TextBox txtProjectRoot;
		private System.Windows.Forms.Label lblProjectRoot;
		private System.Windows.Forms.Label lblTestAssembly;
		private System.Windows.Forms.Button btnBrowseDir;
		private System.Windows.Forms.Button btnRunAnalysis;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.TreeView tvInstrument;
		private System.Windows.Forms.Label lblExcludedDir;
		private System.Windows.Forms.TreeView tvTestAssemblies;
		private System.Windows.Forms.Button btnSelectMutations;
		private System.Windows.Forms.Label lblExcludedFiles;
		private System.Windows.Forms.TextBox tbExcludedNames;
		private System.Windows.Forms.ImageList iconList;
		private System.Windows.Forms.ComboBox cbxAnalysisType;
	}
}
