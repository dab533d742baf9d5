/*
 * Shows a dialog with a title, tip text and a QR code image, and OK and Cancel buttons that close
 * it through their DialogResult. Localized texts and layout are loaded by ApplyResources when the
 * form loads and again each time the static ResourcesManager.CultureChanged event fires. The form
 * unsubscribes from that event when it closes. The QR image sits in a static field loaded once
 * from resources and is shared by every instance. TitleText and TipsText, when set, replace the
 * resource strings each time resources are applied.
 */
using Rain;
using Rain.Definations;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace Rain {
    public class PotTrialForm : RainForms.ShadowForm {

        static DateTime DEFAULT_QRCODE_UPDATED = new DateTime(2018, 5, 5, 0, 0, 0, DateTimeKind.Utc);
        static DateTime DEFAULT_URL_UPDATED = new DateTime(2018, 5, 5, 0, 0, 0, DateTimeKind.Utc);
        static DateTime DEFAULT_TELDIC_UPDATED = new DateTime(2018, 6, 16, 0, 0, 0, DateTimeKind.Utc);


        /// <summary>
        /// Set to the default value in the static constructor; nothing here changes it later.
        /// </summary>
        private static DateTime QRCODE_UPDATED_AT;
        private Thread _threadUpdateHelpCenter = null;

        private static Image MINIP_QRCODE = null;
        /// <summary>
        /// The static constructor runs once before first use, while MINIP_QRCODE is still null, so
        /// the resource image is always loaded here.
        /// </summary>
        static PotTrialForm() {
            if (MINIP_QRCODE == null) {
                MINIP_QRCODE = RainData.Properties.Resources.minip_qrcode_contact_rain;
                QRCODE_UPDATED_AT = DEFAULT_QRCODE_UPDATED;
            }
        }

        #region VARIABLES

        /// <summary>
        /// Null keeps the localized resource text; a value set before ApplyResources runs replaces
        /// it.
        /// </summary>
        private string _titleText;
        internal string TitleText {
            get { return _titleText; }
            set { _titleText = value; }

        }
        private string _tipsText;
        internal string TipsText {
            get { return _tipsText; }
            set { _tipsText = value; }

        }

        private IContainer components = null;
        private Button CancelBtn;
        private Label TitleLabel;
        private Panel MainPanel;
        private PictureBox QRCodePicBox;
        private Label TipsLabel;
        private Label QRCodeLabel;
        private Button OKBtn;

        #endregion VARIABLES

        #region CONSTRUCTOR

        public PotTrialForm() {
            InitializeComponent();
            // The button starts with the normal close image, which the MouseEnter and MouseLeave
            // handlers swap for the hover image and back.
            CancelBtn.BackgroundImage = RainData.Properties.Resources.close_dialog;
            SkinMobile = true;
        }


        private void CancelBtn_Click(object sender, EventArgs e) {

        }

        private void OKBtn_Click(object sender, EventArgs e) {

        }


        private void CancelBtn_MouseEnter(object sender, EventArgs e) {
            CancelBtn.BackgroundImage = RainData.Properties.Resources.close_dialog_hover;
        }

        private void CancelBtn_MouseLeave(object sender, EventArgs e) {
            CancelBtn.BackgroundImage = RainData.Properties.Resources.close_dialog;
        }
        #endregion CONSTRUCTOR

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// Invoke runs the body on the form's UI thread and needs the window handle to exist. Load
        /// satisfies this, and so does a later culture change while the form is open.
        /// </summary>
        internal void ApplyResources() {
            this.Invoke(new MethodInvoker(() => {
                try {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(PotTrialForm));
                    System.Globalization.CultureInfo resourcesCulture = ResourcesManager.CurrentResourcesCulture;

                    this.MainPanel.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.QRCodePicBox)).BeginInit();
                    this.SuspendLayout();

                    // Applying resources resets the control texts to the current culture's values,
                    // which is why the custom texts are applied again further down.
                    resources.ApplyResources(this.CancelBtn, "CancelBtn", resourcesCulture);

                    resources.ApplyResources(this.QRCodeLabel, "QRCodeLabel", resourcesCulture);
                    resources.ApplyResources(this.TitleLabel, "TitleLabel", resourcesCulture);
                    resources.ApplyResources(this.MainPanel, "MainPanel", resourcesCulture);
                    resources.ApplyResources(this.QRCodePicBox, "QRCodePicBox", resourcesCulture);
                    resources.ApplyResources(this.TipsLabel, "TipsLabel", resourcesCulture);
                    resources.ApplyResources(this.OKBtn, "OKBtn", resourcesCulture);
                    resources.ApplyResources(this, "$this", resourcesCulture);

                    this.MainPanel.ResumeLayout(false);
                    this.MainPanel.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.QRCodePicBox)).EndInit();
                    this.ResumeLayout(false);

                    // The shared QR image is set again after the resource pass for the picture
                    // box.
                    SetMinipQRCode();


                    if (_tipsText != null) {
                        this.TipsLabel.Text = _tipsText;
                    }
                    if (_titleText != null) {
                        this.TitleLabel.Text = _titleText;
                    }
                    // With no title text, the tips label moves up into the title's place so no
                    // blank line is left.
                    if (string.IsNullOrWhiteSpace(TitleLabel.Text)) {
                        TipsLabel.Top = TitleLabel.Top;
                    }

                } catch {

                }
            }));



        }


        private void SetMinipQRCode() {

            if (MINIP_QRCODE != null) {
                this.QRCodePicBox.Image = MINIP_QRCODE;
            }

        }

        /// <summary>
        /// Subscribes after the first apply, so later culture changes refresh the open dialog.
        /// </summary>
        private void PotTrialForm_Load(object sender, EventArgs e) {
            ApplyResources();

            ResourcesManager.CultureChanged += ResourcesManager_CultureChanged;

        }

        /// <summary>
        /// Removing the handler keeps the static event from holding on to this form and calling
        /// Invoke on it after it closes.
        /// </summary>
        private void PotTrialForm_FormClosed(object sender, FormClosedEventArgs e) {
            ResourcesManager.CultureChanged -= ResourcesManager_CultureChanged;
        }

        private void ResourcesManager_CultureChanged(object sender, EventArgs e) {
            ApplyResources();
        }

        private void PotTrialForm_FormClosing(object sender, FormClosingEventArgs e) {

            if (_threadUpdateHelpCenter != null && _threadUpdateHelpCenter.IsAlive) {
                _threadUpdateHelpCenter.Abort();
                _threadUpdateHelpCenter = null;

            }

        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the buttons' DialogResult values close a modal dialog as OK or Cancel
        /// without any click handler code.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PotTrialForm));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.QRCodeLabel = new System.Windows.Forms.Label();
            this.QRCodePicBox = new System.Windows.Forms.PictureBox();
            this.TipsLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QRCodePicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatAppearance.BorderSize = 0;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            this.CancelBtn.MouseEnter += new System.EventHandler(this.CancelBtn_MouseEnter);
            this.CancelBtn.MouseLeave += new System.EventHandler(this.CancelBtn_MouseLeave);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.TitleLabel.Name = "TitleLabel";
            // 
            // MainPanel
            // 
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.MainPanel.Controls.Add(this.QRCodeLabel);
            this.MainPanel.Controls.Add(this.QRCodePicBox);
            this.MainPanel.Controls.Add(this.TipsLabel);
            this.MainPanel.Controls.Add(this.TitleLabel);
            this.MainPanel.Name = "MainPanel";
            // 
            // QRCodeLabel
            // 
            resources.ApplyResources(this.QRCodeLabel, "QRCodeLabel");
            this.QRCodeLabel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.QRCodeLabel.Name = "QRCodeLabel";
            // 
            // QRCodePicBox
            // 
            this.QRCodePicBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.QRCodePicBox, "QRCodePicBox");
            this.QRCodePicBox.Name = "QRCodePicBox";
            this.QRCodePicBox.TabStop = false;
            // 
            // TipsLabel
            // 
            resources.ApplyResources(this.TipsLabel, "TipsLabel");
            this.TipsLabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.TipsLabel.Name = "TipsLabel";
            // 
            // OKBtn
            // 
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.BackColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(99, 158, 244);
            this.OKBtn.ForeColor = System.Drawing.Color.White;
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.UseVisualStyleBackColor = false;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // PotTrialForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.CancelBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PotTrialForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PotTrialForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PotTrialForm_FormClosed);
            this.Load += new System.EventHandler(this.PotTrialForm_Load);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QRCodePicBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
