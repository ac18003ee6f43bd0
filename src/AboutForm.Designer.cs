namespace InfoPathDebugger
{
    partial class AboutForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAuthor = new System.Windows.Forms.Label();
            this.llblMail = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(112, 38);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(77, 13);
            this.lblAuthor.TabIndex = 0;
            this.lblAuthor.Text = "Author: Sam Doe";
            // 
            // llblMail
            // 
            this.llblMail.AutoSize = true;
            this.llblMail.LinkArea = new System.Windows.Forms.LinkArea(7, 29);
            this.llblMail.Location = new System.Drawing.Point(112, 66);
            this.llblMail.Name = "llblMail";
            this.llblMail.Size = new System.Drawing.Size(177, 17);
            this.llblMail.TabIndex = 1;
            this.llblMail.TabStop = true;
            this.llblMail.Text = "Email: sam.doe@mail.example";
            this.llblMail.UseCompatibleTextRendering = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 134);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.llblMail);
            this.Controls.Add(this.lblAuthor);
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About InfoPath Debugger 1.3";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.LinkLabel llblMail;
        private System.Windows.Forms.Button btnOK;
    }
}
