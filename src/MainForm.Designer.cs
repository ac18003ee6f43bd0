namespace InfoPathDebugger {
    partial class MainForm {
        private System.ComponentModel.IContainer components;
        private Microsoft.Office.InfoPath.FormControl InfoPathFormControl;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openInfoPathFormToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitXToolStripMenuItem;
        private UserControls.MonitorControl monitorControl;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuForceOpenInfoPathForm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ComboBox cbUserRole;
        private System.Windows.Forms.Label lblUserRole;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuOpenFormData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTool;
        private System.Windows.Forms.ToolStripMenuItem changeValueCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        private System.Windows.Forms.TextBox tbInitialRole;
        private System.Windows.Forms.Label lblInitialRole;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.InfoPathFormControl = new Microsoft.Office.InfoPath.FormControl();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openInfoPathFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuForceOpenInfoPathForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuOpenFormData = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTool = new System.Windows.Forms.ToolStripMenuItem();
            this.changeValueCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbUserRole = new System.Windows.Forms.ComboBox();
            this.lblUserRole = new System.Windows.Forms.Label();
            this.monitorControl = new InfoPathDebugger.UserControls.MonitorControl();
            this.tbInitialRole = new System.Windows.Forms.TextBox();
            this.lblInitialRole = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPathFormControl)).BeginInit();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoPathFormControl
            // 
            this.InfoPathFormControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoPathFormControl.Enabled = true;
            this.InfoPathFormControl.Location = new System.Drawing.Point(12, 74);
            this.InfoPathFormControl.Name = "InfoPathFormControl";
            this.InfoPathFormControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("InfoPathFormControl.OcxState")));
            this.InfoPathFormControl.Size = new System.Drawing.Size(657, 232);
            this.InfoPathFormControl.TabIndex = 0;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileFToolStripMenuItem,
            this.toolStripMenuItemTool,
            this.aboutToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(681, 24);
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "mainMenu";
            // 
            // fileFToolStripMenuItem
            // 
            this.fileFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openInfoPathFormToolStripMenuItem,
            this.toolStripMenuForceOpenInfoPathForm,
            this.toolStripMenuOpenFormData,
            this.saveAsMenuItem,
            this.toolStripSeparator1,
            this.exitXToolStripMenuItem});
            this.fileFToolStripMenuItem.Name = "fileFToolStripMenuItem";
            this.fileFToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.fileFToolStripMenuItem.Text = "File (&F)";
            // 
            // openInfoPathFormToolStripMenuItem
            // 
            this.openInfoPathFormToolStripMenuItem.Name = "openInfoPathFormToolStripMenuItem";
            this.openInfoPathFormToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.openInfoPathFormToolStripMenuItem.Text = "Open InfoPath Form... (&O)";
            this.openInfoPathFormToolStripMenuItem.Click += new System.EventHandler(this.openInfoPathFormToolStripMenuItem_Click);
            // 
            // toolStripMenuForceOpenInfoPathForm
            // 
            this.toolStripMenuForceOpenInfoPathForm.Name = "toolStripMenuForceOpenInfoPathForm";
            this.toolStripMenuForceOpenInfoPathForm.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuForceOpenInfoPathForm.Text = "Force Open InfoPath Form... (&F)";
            this.toolStripMenuForceOpenInfoPathForm.Click += new System.EventHandler(this.toolStripMenuForceOpenInfoPathForm_Click);
            // 
            // toolStripMenuOpenFormData
            // 
            this.toolStripMenuOpenFormData.Name = "toolStripMenuOpenFormData";
            this.toolStripMenuOpenFormData.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuOpenFormData.Text = "Open InfoPath Form Data... (D)";
            this.toolStripMenuOpenFormData.Click += new System.EventHandler(this.toolStripMenuOpenFormData_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Enabled = false;
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Size = new System.Drawing.Size(231, 22);
            this.saveAsMenuItem.Text = "Save As...";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(228, 6);
            // 
            // exitXToolStripMenuItem
            // 
            this.exitXToolStripMenuItem.Name = "exitXToolStripMenuItem";
            this.exitXToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.exitXToolStripMenuItem.Text = "Exit (&X)";
            this.exitXToolStripMenuItem.Click += new System.EventHandler(this.exitXToolStripMenuItem_Click);
            // 
            // toolStripMenuItemTool
            // 
            this.toolStripMenuItemTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeValueCToolStripMenuItem});
            this.toolStripMenuItemTool.Name = "toolStripMenuItemTool";
            this.toolStripMenuItemTool.Size = new System.Drawing.Size(56, 20);
            this.toolStripMenuItemTool.Text = "Tool (&T)";
            // 
            // changeValueCToolStripMenuItem
            // 
            this.changeValueCToolStripMenuItem.Enabled = false;
            this.changeValueCToolStripMenuItem.Name = "changeValueCToolStripMenuItem";
            this.changeValueCToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.changeValueCToolStripMenuItem.Text = "Change Value... (&C)";
            this.changeValueCToolStripMenuItem.Click += new System.EventHandler(this.changeValueCToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.aboutToolStripMenuItem.Text = "About (&A)";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // cbUserRole
            // 
            this.cbUserRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserRole.Enabled = false;
            this.cbUserRole.FormattingEnabled = true;
            this.cbUserRole.Location = new System.Drawing.Point(12, 47);
            this.cbUserRole.Name = "cbUserRole";
            this.cbUserRole.Size = new System.Drawing.Size(121, 21);
            this.cbUserRole.TabIndex = 2;
            this.cbUserRole.SelectedIndexChanged += new System.EventHandler(this.cbUserRole_SelectedIndexChanged);
            // 
            // lblUserRole
            // 
            this.lblUserRole.AutoSize = true;
            this.lblUserRole.Location = new System.Drawing.Point(12, 28);
            this.lblUserRole.Name = "lblUserRole";
            this.lblUserRole.Size = new System.Drawing.Size(92, 13);
            this.lblUserRole.TabIndex = 3;
            this.lblUserRole.Text = "Select a user role:";
            // 
            // monitorControl
            // 
            this.monitorControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.monitorControl.DataSourceCollection = null;
            this.monitorControl.Location = new System.Drawing.Point(12, 312);
            this.monitorControl.Name = "monitorControl";
            this.monitorControl.Size = new System.Drawing.Size(657, 157);
            this.monitorControl.TabIndex = 1;
            // 
            // tbInitialRole
            // 
            this.tbInitialRole.Location = new System.Drawing.Point(140, 47);
            this.tbInitialRole.Name = "tbInitialRole";
            this.tbInitialRole.Size = new System.Drawing.Size(123, 20);
            this.tbInitialRole.TabIndex = 4;
            // 
            // lblInitialRole
            // 
            this.lblInitialRole.AutoSize = true;
            this.lblInitialRole.Location = new System.Drawing.Point(140, 28);
            this.lblInitialRole.Name = "lblInitialRole";
            this.lblInitialRole.Size = new System.Drawing.Size(59, 13);
            this.lblInitialRole.TabIndex = 5;
            this.lblInitialRole.Text = "Initial Role:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 475);
            this.Controls.Add(this.lblInitialRole);
            this.Controls.Add(this.tbInitialRole);
            this.Controls.Add(this.lblUserRole);
            this.Controls.Add(this.cbUserRole);
            this.Controls.Add(this.monitorControl);
            this.Controls.Add(this.InfoPathFormControl);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InfoPath Debugger 1.3";
            ((System.ComponentModel.ISupportInitialize)(this.InfoPathFormControl)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
    }
}
