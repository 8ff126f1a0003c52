namespace TelbeRo.Cube.Common.Pocket
{
    partial class PocketBar
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            StopFileObservation();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (delayTimer != null)
            {
                delayTimer.Stop();
                delayTimer.Dispose();
            }

            DisposeImageList(sozaiImageList);
            DisposeImageList(pocketTree.ImageList);
            DisposeImageList(sozaiTree.ImageList);

            base.Dispose(disposing);
        }

        /// <summary>
        /// イメージリストと含まれる画像を破棄する
        /// </summary>
        private static void DisposeImageList(System.Windows.Forms.ImageList imageList)
        {
            if (imageList == null)
            {
                return;
            }

            foreach (System.Drawing.Image image in imageList.Images)
            {
                if (image != null)
                {
                    image.Dispose();
                }
            }
            imageList.Dispose();
        }

        #region コンポーネント デザイナ で生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketBar));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.pocketPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pocketTree = new System.Windows.Forms.TreeView();
            this.pocketTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.pocketLabelPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.sozaiPanel = new System.Windows.Forms.Panel();
            this.sozaiTree = new System.Windows.Forms.TreeView();
            this.sozaiLabelPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.fileListView = new TelbeRo.Common.Forms.FileListView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toUpToolBtn = new System.Windows.Forms.ToolStripButton();
            this.viewToolDropDownBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.largeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.midToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolBtn = new System.Windows.Forms.ToolStripButton();
            this.compareToolBtn = new System.Windows.Forms.ToolStripButton();
            this.importPhotoToolBtn = new System.Windows.Forms.ToolStripButton();
            this.closeToolBtn = new System.Windows.Forms.ToolStripButton();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pocketPanel.SuspendLayout();
            this.pocketLabelPanel.SuspendLayout();
            this.sozaiPanel.SuspendLayout();
            this.sozaiLabelPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fileListView);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(189)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pocketPanel);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.sozaiPanel);
            // 
            // pocketPanel
            // 
            this.pocketPanel.Controls.Add(this.label4);
            this.pocketPanel.Controls.Add(this.pocketTree);
            this.pocketPanel.Controls.Add(this.pocketLabelPanel);
            resources.ApplyResources(this.pocketPanel, "pocketPanel");
            this.pocketPanel.Name = "pocketPanel";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pocketTree
            // 
            this.pocketTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.pocketTree, "pocketTree");
            this.pocketTree.HideSelection = false;
            this.pocketTree.ImageList = this.pocketTreeImageList;
            this.pocketTree.ItemHeight = 30;
            this.pocketTree.Name = "pocketTree";
            this.pocketTree.ShowLines = false;
            this.pocketTree.ShowPlusMinus = false;
            this.pocketTree.ShowRootLines = false;
            this.pocketTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.pocketTree_AfterSelect);
            this.pocketTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.pocketTree_NodeMouseClick);
            this.pocketTree.Click += new System.EventHandler(this.pocketTree_Click);
            // 
            // pocketTreeImageList
            // 
            this.pocketTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pocketTreeImageList.ImageStream")));
            this.pocketTreeImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.pocketTreeImageList.Images.SetKeyName(0, "pocket.bmp");
            this.pocketTreeImageList.Images.SetKeyName(1, "desktop.bmp");
            this.pocketTreeImageList.Images.SetKeyName(2, "screenshot.bmp");
            // 
            // pocketLabelPanel
            // 
            this.pocketLabelPanel.BackColor = System.Drawing.SystemColors.Window;
            this.pocketLabelPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.pocketLabelPanel, "pocketLabelPanel");
            this.pocketLabelPanel.Name = "pocketLabelPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sozaiPanel
            // 
            this.sozaiPanel.Controls.Add(this.sozaiTree);
            this.sozaiPanel.Controls.Add(this.sozaiLabelPanel);
            resources.ApplyResources(this.sozaiPanel, "sozaiPanel");
            this.sozaiPanel.Name = "sozaiPanel";
            // 
            // sozaiTree
            // 
            this.sozaiTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.sozaiTree, "sozaiTree");
            this.sozaiTree.HideSelection = false;
            this.sozaiTree.ItemHeight = 30;
            this.sozaiTree.Name = "sozaiTree";
            this.sozaiTree.ShowLines = false;
            this.sozaiTree.ShowPlusMinus = false;
            this.sozaiTree.ShowRootLines = false;
            this.sozaiTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.sozaiTree_AfterSelect);
            this.sozaiTree.Click += new System.EventHandler(this.sozaiTree_Click);
            // 
            // sozaiLabelPanel
            // 
            this.sozaiLabelPanel.BackColor = System.Drawing.SystemColors.Window;
            this.sozaiLabelPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.sozaiLabelPanel, "sozaiLabelPanel");
            this.sozaiLabelPanel.Name = "sozaiLabelPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // fileListView
            // 
            this.fileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.fileListView, "fileListView");
            this.fileListView.FullRowSelect = true;
            this.fileListView.Name = "fileListView";
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.fileListView_ItemDrag);
            this.fileListView.SelectedIndexChanged += new System.EventHandler(this.fileListView_SelectedIndexChanged);
            this.fileListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fileListView_MouseDoubleClick);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toUpToolBtn,
            this.viewToolDropDownBtn,
            this.printToolBtn,
            this.compareToolBtn,
            this.importPhotoToolBtn,
            this.closeToolBtn});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toUpToolBtn
            // 
            this.toUpToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toUpToolBtn, "toUpToolBtn");
            this.toUpToolBtn.Name = "toUpToolBtn";
            this.toUpToolBtn.Click += new System.EventHandler(this.toUpToolBtn_Click);
            // 
            // viewToolDropDownBtn
            // 
            this.viewToolDropDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewToolDropDownBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeToolStripMenuItem,
            this.midToolStripMenuItem,
            this.smallToolStripMenuItem});
            resources.ApplyResources(this.viewToolDropDownBtn, "viewToolDropDownBtn");
            this.viewToolDropDownBtn.Name = "viewToolDropDownBtn";
            // 
            // largeToolStripMenuItem
            // 
            this.largeToolStripMenuItem.CheckOnClick = true;
            this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
            resources.ApplyResources(this.largeToolStripMenuItem, "largeToolStripMenuItem");
            this.largeToolStripMenuItem.CheckedChanged += new System.EventHandler(this.largeToolStripMenuItem_CheckedChanged);
            // 
            // midToolStripMenuItem
            // 
            this.midToolStripMenuItem.CheckOnClick = true;
            this.midToolStripMenuItem.Name = "midToolStripMenuItem";
            resources.ApplyResources(this.midToolStripMenuItem, "midToolStripMenuItem");
            this.midToolStripMenuItem.CheckedChanged += new System.EventHandler(this.midToolStripMenuItem_CheckedChanged);
            // 
            // smallToolStripMenuItem
            // 
            this.smallToolStripMenuItem.Checked = true;
            this.smallToolStripMenuItem.CheckOnClick = true;
            this.smallToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
            resources.ApplyResources(this.smallToolStripMenuItem, "smallToolStripMenuItem");
            this.smallToolStripMenuItem.CheckedChanged += new System.EventHandler(this.smallToolStripMenuItem_CheckedChanged);
            // 
            // printToolBtn
            // 
            this.printToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.printToolBtn, "printToolBtn");
            this.printToolBtn.Name = "printToolBtn";
            this.printToolBtn.Click += new System.EventHandler(this.printToolBtn_Click);
            // 
            // compareToolBtn
            // 
            this.compareToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.compareToolBtn, "compareToolBtn");
            this.compareToolBtn.Name = "compareToolBtn";
            this.compareToolBtn.Click += new System.EventHandler(this.compareToolBtn_Click);
            // 
            // importPhotoToolBtn
            // 
            this.importPhotoToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.importPhotoToolBtn, "importPhotoToolBtn");
            this.importPhotoToolBtn.Name = "importPhotoToolBtn";
            this.importPhotoToolBtn.Click += new System.EventHandler(this.importToolBtn_Click);
            // 
            // closeToolBtn
            // 
            this.closeToolBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.closeToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.closeToolBtn, "closeToolBtn");
            this.closeToolBtn.Name = "closeToolBtn";
            this.closeToolBtn.Click += new System.EventHandler(this.closeToolBtn_Click);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Changed);
            this.fileSystemWatcher.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Created);
            this.fileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Deleted);
            this.fileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher_Renamed);
            // 
            // PocketBar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            this.DoubleBuffered = true;
            this.Name = "PocketBar";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PocketBar_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.pocketPanel.ResumeLayout(false);
            this.pocketLabelPanel.ResumeLayout(false);
            this.pocketLabelPanel.PerformLayout();
            this.sozaiPanel.ResumeLayout(false);
            this.sozaiLabelPanel.ResumeLayout(false);
            this.sozaiLabelPanel.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView sozaiTree;
        private System.Windows.Forms.TreeView pocketTree;
        private TelbeRo.Common.Forms.FileListView fileListView;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel pocketLabelPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel sozaiLabelPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pocketPanel;
        private System.Windows.Forms.Panel sozaiPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toUpToolBtn;
        private System.Windows.Forms.ToolStripButton printToolBtn;
        private System.Windows.Forms.ToolStripButton compareToolBtn;
        private System.Windows.Forms.ToolStripButton importPhotoToolBtn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.IO.FileSystemWatcher fileSystemWatcher;
        private System.Windows.Forms.ToolStripDropDownButton viewToolDropDownBtn;
        private System.Windows.Forms.ToolStripMenuItem largeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem midToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton closeToolBtn;
        private System.Windows.Forms.ImageList pocketTreeImageList;
    }
}
