namespace DatabaseConvert
{
    partial class frmConvert
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblSource = new System.Windows.Forms.Label();
            this.cboSource = new System.Windows.Forms.ComboBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.cboTarget = new System.Windows.Forms.ComboBox();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.lblTables = new System.Windows.Forms.Label();
            this.txtTables = new System.Windows.Forms.TextBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 15);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "源数据库：";
            // 
            // cboSource
            // 
            this.cboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSource.Items.AddRange(new object[] { "达梦", "人大金仓", "FireBird" });
            this.cboSource.Location = new System.Drawing.Point(100, 12);
            this.cboSource.Name = "cboSource";
            this.cboSource.Size = new System.Drawing.Size(100, 20);
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(210, 12);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(410, 21);
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(12, 45);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Text = "目标数据库：";
            // 
            // cboTarget
            // 
            this.cboTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTarget.Items.AddRange(new object[] { "达梦", "人大金仓", "FireBird" });
            this.cboTarget.Location = new System.Drawing.Point(100, 42);
            this.cboTarget.Name = "cboTarget";
            this.cboTarget.Size = new System.Drawing.Size(100, 20);
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(210, 42);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new System.Drawing.Size(410, 21);
            // 
            // lblTables
            // 
            this.lblTables.AutoSize = true;
            this.lblTables.Location = new System.Drawing.Point(12, 75);
            this.lblTables.Name = "lblTables";
            this.lblTables.Text = "表名（每行一个）：";
            // 
            // txtTables
            // 
            this.txtTables.Location = new System.Drawing.Point(12, 95);
            this.txtTables.Multiline = true;
            this.txtTables.Name = "txtTables";
            this.txtTables.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTables.Size = new System.Drawing.Size(188, 300);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(12, 405);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(188, 25);
            this.btnConvert.Text = "开始转换";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(210, 95);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(410, 335);
            // 
            // frmConvert
            // 
            this.ClientSize = new System.Drawing.Size(632, 442);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cboSource);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.cboTarget);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.lblTables);
            this.Controls.Add(this.txtTables);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.txtLog);
            this.Name = "frmConvert";
            this.Text = "数据库转换";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cboSource;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.ComboBox cboTarget;
        private System.Windows.Forms.TextBox txtTarget;
        private System.Windows.Forms.Label lblTables;
        private System.Windows.Forms.TextBox txtTables;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.TextBox txtLog;
    }
}
