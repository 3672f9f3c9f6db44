namespace Fiery_Essential_Config_Editor_2 {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.functionsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkVanillaFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkInfiniteFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckVanillaFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckInfiniteFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.rowsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSelectedRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.functionsContextMenuStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.rowsContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.Location = new System.Drawing.Point(0, 27);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(214, 320);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView1_BeforeSelect);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(220, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(467, 320);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView1_EditingControlShowing);
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGridView1_MouseUp);
            // 
            // functionsContextMenuStrip
            // 
            this.functionsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkToolStripMenuItem,
            this.uncheckToolStripMenuItem});
            this.functionsContextMenuStrip.Name = "functionsContextMenuStrip";
            this.functionsContextMenuStrip.Size = new System.Drawing.Size(121, 48);
            // 
            // checkToolStripMenuItem
            // 
            this.checkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem,
            this.checkVanillaFunctionsToolStripMenuItem,
            this.checkInfiniteFunctionsToolStripMenuItem});
            this.checkToolStripMenuItem.Name = "checkToolStripMenuItem";
            this.checkToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.checkToolStripMenuItem.Text = "Check";
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            this.checkAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.checkAllToolStripMenuItem.Text = "All";
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.CheckAllToolStripMenuItem_Click);
            // 
            // checkVanillaFunctionsToolStripMenuItem
            // 
            this.checkVanillaFunctionsToolStripMenuItem.Name = "checkVanillaFunctionsToolStripMenuItem";
            this.checkVanillaFunctionsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.checkVanillaFunctionsToolStripMenuItem.Text = "Vanilla Functions";
            this.checkVanillaFunctionsToolStripMenuItem.Click += new System.EventHandler(this.CheckVanillaFunctionsToolStripMenuItem_Click);
            // 
            // checkInfiniteFunctionsToolStripMenuItem
            // 
            this.checkInfiniteFunctionsToolStripMenuItem.Name = "checkInfiniteFunctionsToolStripMenuItem";
            this.checkInfiniteFunctionsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.checkInfiniteFunctionsToolStripMenuItem.Text = "Infinite Function";
            this.checkInfiniteFunctionsToolStripMenuItem.Click += new System.EventHandler(this.CheckInfiniteFunctionsToolStripMenuItem_Click);
            // 
            // uncheckToolStripMenuItem
            // 
            this.uncheckToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uncheckAllToolStripMenuItem,
            this.uncheckVanillaFunctionsToolStripMenuItem,
            this.uncheckInfiniteFunctionsToolStripMenuItem});
            this.uncheckToolStripMenuItem.Name = "uncheckToolStripMenuItem";
            this.uncheckToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.uncheckToolStripMenuItem.Text = "Uncheck";
            // 
            // uncheckAllToolStripMenuItem
            // 
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            this.uncheckAllToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.uncheckAllToolStripMenuItem.Text = "All";
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.UncheckAllToolStripMenuItem_Click);
            // 
            // uncheckVanillaFunctionsToolStripMenuItem
            // 
            this.uncheckVanillaFunctionsToolStripMenuItem.Name = "uncheckVanillaFunctionsToolStripMenuItem";
            this.uncheckVanillaFunctionsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.uncheckVanillaFunctionsToolStripMenuItem.Text = "Vanilla Functions";
            this.uncheckVanillaFunctionsToolStripMenuItem.Click += new System.EventHandler(this.UncheckVanillaFunctionsToolStripMenuItem_Click);
            // 
            // uncheckInfiniteFunctionsToolStripMenuItem
            // 
            this.uncheckInfiniteFunctionsToolStripMenuItem.Name = "uncheckInfiniteFunctionsToolStripMenuItem";
            this.uncheckInfiniteFunctionsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.uncheckInfiniteFunctionsToolStripMenuItem.Text = "Infinite Functions";
            this.uncheckInfiniteFunctionsToolStripMenuItem.Click += new System.EventHandler(this.UncheckInfiniteFunctionsToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(699, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveExitToolStripMenuItem
            // 
            this.saveExitToolStripMenuItem.Name = "saveExitToolStripMenuItem";
            this.saveExitToolStripMenuItem.Size = new System.Drawing.Size(91, 22);
            this.saveExitToolStripMenuItem.Text = "Exit";
            this.saveExitToolStripMenuItem.Click += new System.EventHandler(this.SaveExitToolStripMenuItem_Click);
            // 
            // rowsContextMenuStrip
            // 
            this.rowsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSelectedRowsToolStripMenuItem});
            this.rowsContextMenuStrip.Name = "rowsContextMenuStrip";
            this.rowsContextMenuStrip.Size = new System.Drawing.Size(186, 48);
            // 
            // deleteSelectedRowsToolStripMenuItem
            // 
            this.deleteSelectedRowsToolStripMenuItem.Name = "deleteSelectedRowsToolStripMenuItem";
            this.deleteSelectedRowsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.deleteSelectedRowsToolStripMenuItem.Text = "Delete Selected Rows";
            this.deleteSelectedRowsToolStripMenuItem.Click += new System.EventHandler(this.DeleteSelectedRowsToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 359);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(93, 123);
            this.Name = "Form1";
            this.Text = "Fiery Essential Config Editor";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.functionsContextMenuStrip.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.rowsContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveExitToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ContextMenuStrip functionsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem checkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkVanillaFunctionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkInfiniteFunctionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckVanillaFunctionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckInfiniteFunctionsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip rowsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedRowsToolStripMenuItem;
    }
}
