using System.ComponentModel;
using System.Windows.Forms;

namespace Rain.Lesson
{
    partial class NullCourseTip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label Tips;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Panel OptionPanel;
        private System.Windows.Forms.Label tipLabel;
        private System.Windows.Forms.Button newCourseBtn;
        private Panel panel_ServerLogo;
        private PictureBox pictureBox_ServerLogo;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NullCourseTip));
            this.Tips = new System.Windows.Forms.Label();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.OptionPanel = new System.Windows.Forms.Panel();
            this.tipLabel = new System.Windows.Forms.Label();
            this.newCourseBtn = new System.Windows.Forms.Button();
            this.panel_ServerLogo = new System.Windows.Forms.Panel();
            this.pictureBox_ServerLogo = new System.Windows.Forms.PictureBox();
            this.OptionPanel.SuspendLayout();
            this.panel_ServerLogo.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_ServerLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // Tips
            // 
            resources.ApplyResources(this.Tips, "Tips");
            this.Tips.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Tips.Name = "Tips";
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.FlatAppearance.BorderSize = 0;
            this.cancelBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = false;
            this.cancelBtn.MouseEnter += new System.EventHandler(this.cancelBtn_MouseEnter);
            this.cancelBtn.MouseLeave += new System.EventHandler(this.cancelBtn_MouseLeave);
            // 
            // OptionPanel
            // 
            resources.ApplyResources(this.OptionPanel, "OptionPanel");
            this.OptionPanel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.OptionPanel.Controls.Add(this.tipLabel);
            this.OptionPanel.Controls.Add(this.newCourseBtn);
            this.OptionPanel.Name = "OptionPanel";
            // 
            // tipLabel
            // 
            resources.ApplyResources(this.tipLabel, "tipLabel");
            this.tipLabel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.tipLabel.Name = "tipLabel";
            // 
            // newCourseBtn
            // 
            resources.ApplyResources(this.newCourseBtn, "newCourseBtn");
            this.newCourseBtn.BackColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.newCourseBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.newCourseBtn.ForeColor = System.Drawing.Color.White;
            this.newCourseBtn.Name = "newCourseBtn";
            this.newCourseBtn.UseVisualStyleBackColor = false;
            this.newCourseBtn.Click += new System.EventHandler(this.NewCourse_Click);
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
            // NullCourseTip
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel_ServerLogo);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.Tips);
            this.Controls.Add(this.OptionPanel);
            this.Name = "NullCourseTip";
            this.Load += new System.EventHandler(this.NullCourseTip_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.NullCourseTip_Paint);
            this.OptionPanel.ResumeLayout(false);
            this.panel_ServerLogo.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox_ServerLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
