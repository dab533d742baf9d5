using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rain.Lesson
{
    partial class NewClassroom
    {
        /// <summary>  
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox classNameTb;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Label Tips;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Label classroomLabel;
        private System.Windows.Forms.Panel OptionPanel;
        private System.Windows.Forms.Panel TBBackPanel;
        private Panel panel_ServerLogo;
        private PictureBox pictureBox_ServerLogo;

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

        #region 组件设计器生成的代码

        /// <summary>  
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewClassroom));
            this.classNameTb = new System.Windows.Forms.TextBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.Tips = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.classroomLabel = new System.Windows.Forms.Label();
            this.OptionPanel = new System.Windows.Forms.Panel();
            this.TBBackPanel = new System.Windows.Forms.Panel();
            this.panel_ServerLogo = new System.Windows.Forms.Panel();
            this.pictureBox_ServerLogo = new System.Windows.Forms.PictureBox();
            this.OptionPanel.SuspendLayout();
            TBBackPanel.SuspendLayout();
            this.panel_ServerLogo.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_ServerLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // classNameTb
            // 
            resources.ApplyResources(this.classNameTb, "classNameTb");
            this.classNameTb.BackColor = System.Drawing.Color.White;
            this.classNameTb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classNameTb.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.classNameTb.Name = "classNameTb";
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.BackColor = System.Drawing.Color.White;
            this.cancelBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.cancelBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.cancelBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cancelBtn.ForeColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = false;
            this.cancelBtn.Click += new System.EventHandler(this.Goback_Click);
            // 
            // Tips
            // 
            resources.ApplyResources(this.Tips, "Tips");
            this.Tips.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Tips.Name = "Tips";
            // 
            // okBtn
            // 
            resources.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.BackColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.okBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.okBtn.ForeColor = System.Drawing.Color.White;
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = false;
            this.okBtn.Click += new System.EventHandler(this.NewClassroom_Click);
            // 
            // classroomLabel
            // 
            resources.ApplyResources(this.classroomLabel, "classroomLabel");
            this.classroomLabel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.classroomLabel.Name = "classroomLabel";
            // 
            // OptionPanel
            // 
            resources.ApplyResources(this.OptionPanel, "OptionPanel");
            this.OptionPanel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.OptionPanel.Controls.Add(this.TBBackPanel);
            this.OptionPanel.Controls.Add(this.classroomLabel);
            this.OptionPanel.Controls.Add(this.okBtn);
            this.OptionPanel.Controls.Add(this.cancelBtn);
            this.OptionPanel.Name = "OptionPanel";
            // 
            // TBBackPanel
            // 
            resources.ApplyResources(this.TBBackPanel, "TBBackPanel");
            this.TBBackPanel.BackColor = System.Drawing.Color.White;
            this.TBBackPanel.Controls.Add(this.classNameTb);
            this.TBBackPanel.Name = "TBBackPanel";
            this.TBBackPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TBBackPanel_Paint);
            // 
            // panel_ServerLogo
            // 
            this.panel_ServerLogo.Controls.Add(this.pictureBox_ServerLogo);
            resources.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo");
            this.panel_ServerLogo.Name = "panel_ServerLogo";
            // 
            // pictureBox_ServerLogo
            // 
            resources.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo");
            this.pictureBox_ServerLogo.Name = "pictureBox_ServerLogo";
            this.pictureBox_ServerLogo.TabStop = false;
            // 
            // NewClassroom
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel_ServerLogo);
            this.Controls.Add(this.Tips);
            this.Controls.Add(this.OptionPanel);
            this.Name = "NewClassroom";
            this.Load += new System.EventHandler(this.NewClassroom_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewClassroom_Paint);
            this.OptionPanel.ResumeLayout(false);
            this.OptionPanel.PerformLayout();
            TBBackPanel.ResumeLayout(false);
            TBBackPanel.PerformLayout();
            this.panel_ServerLogo.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox_ServerLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
