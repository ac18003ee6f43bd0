namespace InfoPathDebugger.UserControls
{
    partial class MonitorControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabMonitor = new System.Windows.Forms.TabControl();
            this.tpAuto = new System.Windows.Forms.TabPage();
            this.lblFiedsChangedListView = new System.Windows.Forms.Label();
            this.btnClearFieldsChangedListView = new System.Windows.Forms.Button();
            this.lstChangedFields = new System.Windows.Forms.ListView();
            this.tpWatch = new System.Windows.Forms.TabPage();
            this.btnClearWatchListView = new System.Windows.Forms.Button();
            this.lstWatch = new System.Windows.Forms.ListView();
            this.conMenuWatchListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddNewField = new System.Windows.Forms.Button();
            this.conMenuChangeListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMonitor.SuspendLayout();
            this.tpAuto.SuspendLayout();
            this.tpWatch.SuspendLayout();
            this.conMenuWatchListView.SuspendLayout();
            this.conMenuChangeListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMonitor
            // 
            this.tabMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMonitor.Controls.Add(this.tpAuto);
            this.tabMonitor.Controls.Add(this.tpWatch);
            this.tabMonitor.Location = new System.Drawing.Point(0, 3);
            this.tabMonitor.Name = "tabMonitor";
            this.tabMonitor.SelectedIndex = 0;
            this.tabMonitor.Size = new System.Drawing.Size(661, 151);
            this.tabMonitor.TabIndex = 0;
            // 
            // tpAuto
            // 
            this.tpAuto.Controls.Add(this.lblFiedsChangedListView);
            this.tpAuto.Controls.Add(this.btnClearFieldsChangedListView);
            this.tpAuto.Controls.Add(this.lstChangedFields);
            this.tpAuto.Location = new System.Drawing.Point(4, 22);
            this.tpAuto.Name = "tpAuto";
            this.tpAuto.Padding = new System.Windows.Forms.Padding(3);
            this.tpAuto.Size = new System.Drawing.Size(653, 125);
            this.tpAuto.TabIndex = 0;
            this.tpAuto.Text = "Auto";
            this.tpAuto.UseVisualStyleBackColor = true;
            // 
            // lblFiedsChangedListView
            // 
            this.lblFiedsChangedListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFiedsChangedListView.AutoSize = true;
            this.lblFiedsChangedListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiedsChangedListView.ForeColor = System.Drawing.Color.Blue;
            this.lblFiedsChangedListView.Location = new System.Drawing.Point(7, 102);
            this.lblFiedsChangedListView.Name = "lblFiedsChangedListView";
            this.lblFiedsChangedListView.Size = new System.Drawing.Size(408, 13);
            this.lblFiedsChangedListView.TabIndex = 2;
            this.lblFiedsChangedListView.Text = "Click \"Clear\" button before you do any new operation in InfoPath form.";
            // 
            // btnClearFieldsChangedListView
            // 
            this.btnClearFieldsChangedListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFieldsChangedListView.Enabled = false;
            this.btnClearFieldsChangedListView.Location = new System.Drawing.Point(572, 102);
            this.btnClearFieldsChangedListView.Name = "btnClearFieldsChangedListView";
            this.btnClearFieldsChangedListView.Size = new System.Drawing.Size(75, 23);
            this.btnClearFieldsChangedListView.TabIndex = 1;
            this.btnClearFieldsChangedListView.Text = "Clear";
            this.btnClearFieldsChangedListView.UseVisualStyleBackColor = true;
            this.btnClearFieldsChangedListView.Click += new System.EventHandler(this.btnClearFieldsChangedListView_Click);
            // 
            // lstChangedFields
            // 
            this.lstChangedFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstChangedFields.Location = new System.Drawing.Point(0, 0);
            this.lstChangedFields.Name = "lstChangedFields";
            this.lstChangedFields.Size = new System.Drawing.Size(653, 96);
            this.lstChangedFields.TabIndex = 0;
            this.lstChangedFields.UseCompatibleStateImageBehavior = false;
            this.lstChangedFields.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstChangedFields_MouseClick);
            // 
            // tpWatch
            // 
            this.tpWatch.Controls.Add(this.btnClearWatchListView);
            this.tpWatch.Controls.Add(this.lstWatch);
            this.tpWatch.Controls.Add(this.btnAddNewField);
            this.tpWatch.Location = new System.Drawing.Point(4, 22);
            this.tpWatch.Name = "tpWatch";
            this.tpWatch.Padding = new System.Windows.Forms.Padding(3);
            this.tpWatch.Size = new System.Drawing.Size(653, 125);
            this.tpWatch.TabIndex = 1;
            this.tpWatch.Text = "Watch";
            this.tpWatch.UseVisualStyleBackColor = true;
            // 
            // btnClearWatchListView
            // 
            this.btnClearWatchListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearWatchListView.Enabled = false;
            this.btnClearWatchListView.Location = new System.Drawing.Point(474, 102);
            this.btnClearWatchListView.Name = "btnClearWatchListView";
            this.btnClearWatchListView.Size = new System.Drawing.Size(75, 23);
            this.btnClearWatchListView.TabIndex = 1;
            this.btnClearWatchListView.Text = "Clear";
            this.btnClearWatchListView.UseVisualStyleBackColor = true;
            this.btnClearWatchListView.Click += new System.EventHandler(this.btnClearWatchListView_Click);
            // 
            // lstWatch
            // 
            this.lstWatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstWatch.ContextMenuStrip = this.conMenuWatchListView;
            this.lstWatch.Location = new System.Drawing.Point(0, 0);
            this.lstWatch.Name = "lstWatch";
            this.lstWatch.Size = new System.Drawing.Size(653, 96);
            this.lstWatch.TabIndex = 0;
            this.lstWatch.UseCompatibleStateImageBehavior = false;
            this.lstWatch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstWatch_MouseClick);
            // 
            // conMenuWatchListView
            // 
            this.conMenuWatchListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.clearChangeToolStripMenuItem});
            this.conMenuWatchListView.Name = "conMenuWatchListView";
            this.conMenuWatchListView.Size = new System.Drawing.Size(140, 48);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // clearChangeToolStripMenuItem
            // 
            this.clearChangeToolStripMenuItem.Name = "clearChangeToolStripMenuItem";
            this.clearChangeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.clearChangeToolStripMenuItem.Text = "Clear Change";
            this.clearChangeToolStripMenuItem.Click += new System.EventHandler(this.clearChangeToolStripMenuItem_Click);
            // 
            // btnAddNewField
            // 
            this.btnAddNewField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewField.Enabled = false;
            this.btnAddNewField.Location = new System.Drawing.Point(572, 102);
            this.btnAddNewField.Name = "btnAddNewField";
            this.btnAddNewField.Size = new System.Drawing.Size(75, 23);
            this.btnAddNewField.TabIndex = 2;
            this.btnAddNewField.Text = "Add";
            this.btnAddNewField.UseVisualStyleBackColor = true;
            this.btnAddNewField.Click += new System.EventHandler(this.btnAddNewField_Click);
            // 
            // conMenuChangeListView
            // 
            this.conMenuChangeListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.conMenuChangeListView.Name = "conMenuChangeListView";
            this.conMenuChangeListView.Size = new System.Drawing.Size(153, 48);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // MonitorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMonitor);
            this.Name = "MonitorControl";
            this.Size = new System.Drawing.Size(664, 157);
            this.tabMonitor.ResumeLayout(false);
            this.tpAuto.ResumeLayout(false);
            this.tpAuto.PerformLayout();
            this.tpWatch.ResumeLayout(false);
            this.conMenuWatchListView.ResumeLayout(false);
            this.conMenuChangeListView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMonitor;
        private System.Windows.Forms.TabPage tpAuto;
        private System.Windows.Forms.TabPage tpWatch;
        private System.Windows.Forms.ListView lstChangedFields;
        private System.Windows.Forms.Button btnClearFieldsChangedListView;
        private System.Windows.Forms.Label lblFiedsChangedListView;
        private System.Windows.Forms.Button btnAddNewField;
        private System.Windows.Forms.ListView lstWatch;
        private System.Windows.Forms.Button btnClearWatchListView;
        private System.Windows.Forms.ContextMenuStrip conMenuWatchListView;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearChangeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip conMenuChangeListView;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    }
}
