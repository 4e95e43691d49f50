namespace Launcher
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.updater = new wyDay.Controls.AutomaticUpdater();
            this.btnPlay = new System.Windows.Forms.Button();
            this.lInfo = new System.Windows.Forms.Label();
            this.checkFullscreen = new System.Windows.Forms.CheckBox();
            this.lMessage = new System.Windows.Forms.Label();
            this.lMessageHeader = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lDemoHead = new System.Windows.Forms.Label();
            this.lDemoTxt = new System.Windows.Forms.Label();
            this.linkDemo = new System.Windows.Forms.LinkLabel();
            this.checkOpenGL = new System.Windows.Forms.CheckBox();
            this.linkWeb = new System.Windows.Forms.LinkLabel();
            this.linkForceUpdate = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.updater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // updater
            // 
            this.updater.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.updater.Arguments = "";
            this.updater.BackColor = System.Drawing.Color.Transparent;
            this.updater.ContainerForm = this;
            this.updater.DaysBetweenChecks = 1;
            this.updater.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.updater.ForeColor = System.Drawing.Color.White;
            this.updater.GUID = "5742afcc-252b-4023-96ff-71b6a51558cf";
            this.updater.Location = new System.Drawing.Point(566, 10);
            this.updater.Margin = new System.Windows.Forms.Padding(4);
            this.updater.Name = "updater";
            this.updater.Size = new System.Drawing.Size(16, 16);
            this.updater.TabIndex = 2;
            this.updater.UpdateType = wyDay.Controls.UpdateType.CheckAndDownload;
            this.updater.WaitBeforeCheckSecs = 1;
            this.updater.wyUpdateCommandline = "";
            this.updater.Cancelled += new System.EventHandler(this.updater_Cancelled);
            this.updater.CheckingFailed += new wyDay.Controls.FailHandler(this.updater_CheckingFailed);
            this.updater.DownloadingOrExtractingFailed += new wyDay.Controls.FailHandler(this.updater_CheckingFailed);
            this.updater.ReadyToBeInstalled += new System.EventHandler(this.updater_UpdateAvailable);
            this.updater.UpdateAvailable += new System.EventHandler(this.updater_UpdateAvailable);
            this.updater.UpdateSuccessful += new wyDay.Controls.SuccessHandler(this.updater_UpToDate);
            this.updater.UpToDate += new wyDay.Controls.SuccessHandler(this.updater_UpToDate);
            // 
            // btnPlay
            // 
            this.btnPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnPlay.BackgroundImage = global::Launcher.Properties.Resources.launcher_btn_0;
            this.btnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPlay.Enabled = false;
            this.btnPlay.FlatAppearance.BorderSize = 0;
            this.btnPlay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPlay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(228)))), ((int)(((byte)(207)))));
            this.btnPlay.Location = new System.Drawing.Point(57, 363);
            this.btnPlay.Margin = new System.Windows.Forms.Padding(0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(221, 42);
            this.btnPlay.TabIndex = 4;
            this.btnPlay.Text = "Play!";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.btnPlay.MouseEnter += new System.EventHandler(this.btnPlay_MouseEnter);
            this.btnPlay.MouseLeave += new System.EventHandler(this.btnPlay_MouseLeave);
            // 
            // lInfo
            // 
            this.lInfo.BackColor = System.Drawing.Color.Transparent;
            this.lInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInfo.ForeColor = System.Drawing.Color.DimGray;
            this.lInfo.Location = new System.Drawing.Point(343, 47);
            this.lInfo.Name = "lInfo";
            this.lInfo.Padding = new System.Windows.Forms.Padding(2);
            this.lInfo.Size = new System.Drawing.Size(239, 356);
            this.lInfo.TabIndex = 5;
            this.lInfo.Text = "Checking twitter...";
            this.lInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // checkFullscreen
            // 
            this.checkFullscreen.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFullscreen.BackColor = System.Drawing.Color.Transparent;
            this.checkFullscreen.FlatAppearance.BorderSize = 0;
            this.checkFullscreen.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkFullscreen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.checkFullscreen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.checkFullscreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkFullscreen.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkFullscreen.Image = global::Launcher.Properties.Resources.launcher_checkbox_0;
            this.checkFullscreen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkFullscreen.Location = new System.Drawing.Point(53, 296);
            this.checkFullscreen.Margin = new System.Windows.Forms.Padding(0);
            this.checkFullscreen.Name = "checkFullscreen";
            this.checkFullscreen.Size = new System.Drawing.Size(225, 32);
            this.checkFullscreen.TabIndex = 11;
            this.checkFullscreen.Text = "Fullscreen";
            this.checkFullscreen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkFullscreen.UseVisualStyleBackColor = false;
            this.checkFullscreen.CheckedChanged += new System.EventHandler(this.checkFullscreen_CheckedChanged);
            this.checkFullscreen.MouseEnter += new System.EventHandler(this.checkbox_MouseEnter);
            this.checkFullscreen.MouseLeave += new System.EventHandler(this.checkbox_MouseLeave);
            // 
            // lMessage
            // 
            this.lMessage.BackColor = System.Drawing.Color.Transparent;
            this.lMessage.Location = new System.Drawing.Point(36, 153);
            this.lMessage.Name = "lMessage";
            this.lMessage.Padding = new System.Windows.Forms.Padding(2);
            this.lMessage.Size = new System.Drawing.Size(285, 154);
            this.lMessage.TabIndex = 16;
            this.lMessage.Text = "You are about to play development version of the game. We update it and have more" +
    " content for you...\r\n\r\nIn case of any technical problems, send bug reports to su" +
    "pport@gamestudio.example";
            // 
            // lMessageHeader
            // 
            this.lMessageHeader.BackColor = System.Drawing.Color.Transparent;
            this.lMessageHeader.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lMessageHeader.Location = new System.Drawing.Point(36, 130);
            this.lMessageHeader.MaximumSize = new System.Drawing.Size(225, 0);
            this.lMessageHeader.Name = "lMessageHeader";
            this.lMessageHeader.Padding = new System.Windows.Forms.Padding(2);
            this.lMessageHeader.Size = new System.Drawing.Size(225, 23);
            this.lMessageHeader.TabIndex = 17;
            this.lMessageHeader.Text = "Hello,";
            // 
            // cbLanguage
            // 
            this.cbLanguage.BackColor = System.Drawing.Color.Beige;
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new System.Drawing.Point(10, 5);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(130, 24);
            this.cbLanguage.TabIndex = 18;
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Launcher.Properties.Resources.launcher_logo1;
            this.pictureBox1.Location = new System.Drawing.Point(36, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(278, 95);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // lDemoHead
            // 
            this.lDemoHead.BackColor = System.Drawing.Color.Transparent;
            this.lDemoHead.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lDemoHead.Location = new System.Drawing.Point(341, 51);
            this.lDemoHead.MaximumSize = new System.Drawing.Size(240, 50);
            this.lDemoHead.Name = "lDemoHead";
            this.lDemoHead.Padding = new System.Windows.Forms.Padding(2);
            this.lDemoHead.Size = new System.Drawing.Size(240, 34);
            this.lDemoHead.TabIndex = 20;
            this.lDemoHead.Text = "Demo version";
            this.lDemoHead.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lDemoTxt
            // 
            this.lDemoTxt.AutoSize = true;
            this.lDemoTxt.BackColor = System.Drawing.Color.Transparent;
            this.lDemoTxt.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lDemoTxt.Location = new System.Drawing.Point(341, 85);
            this.lDemoTxt.MaximumSize = new System.Drawing.Size(250, 0);
            this.lDemoTxt.Name = "lDemoTxt";
            this.lDemoTxt.Padding = new System.Windows.Forms.Padding(2);
            this.lDemoTxt.Size = new System.Drawing.Size(244, 100);
            this.lDemoTxt.TabIndex = 21;
            this.lDemoTxt.Text = "This is a demo version of Family Farm. If you like this game, consider buying ful" +
    "l version for only €11.99.\r\nVisit our website for more information.";
            this.lDemoTxt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkDemo
            // 
            this.linkDemo.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkDemo.BackColor = System.Drawing.Color.Transparent;
            this.linkDemo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkDemo.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.linkDemo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkDemo.LinkColor = System.Drawing.Color.OrangeRed;
            this.linkDemo.Location = new System.Drawing.Point(342, 229);
            this.linkDemo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkDemo.Name = "linkDemo";
            this.linkDemo.Size = new System.Drawing.Size(240, 51);
            this.linkDemo.TabIndex = 22;
            this.linkDemo.TabStop = true;
            this.linkDemo.Text = "Visit website";
            this.linkDemo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkDemo.UseCompatibleTextRendering = true;
            this.linkDemo.VisitedLinkColor = System.Drawing.Color.Gold;
            this.linkDemo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDemo_LinkClicked);
            // 
            // checkOpenGL
            // 
            this.checkOpenGL.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkOpenGL.BackColor = System.Drawing.Color.Transparent;
            this.checkOpenGL.FlatAppearance.BorderSize = 0;
            this.checkOpenGL.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkOpenGL.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.checkOpenGL.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.checkOpenGL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkOpenGL.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkOpenGL.ForeColor = System.Drawing.Color.Black;
            this.checkOpenGL.Image = global::Launcher.Properties.Resources.launcher_checkbox_0;
            this.checkOpenGL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkOpenGL.Location = new System.Drawing.Point(53, 326);
            this.checkOpenGL.Margin = new System.Windows.Forms.Padding(0);
            this.checkOpenGL.Name = "checkOpenGL";
            this.checkOpenGL.Size = new System.Drawing.Size(268, 37);
            this.checkOpenGL.TabIndex = 23;
            this.checkOpenGL.Text = "Use OpenGL Renderer instead of Direct3D9\r\n(if there\'s a problem with DirectX)";
            this.checkOpenGL.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkOpenGL.UseVisualStyleBackColor = false;
            this.checkOpenGL.CheckedChanged += new System.EventHandler(this.checkOpenGL_CheckedChanged);
            this.checkOpenGL.MouseEnter += new System.EventHandler(this.checkbox_MouseEnter);
            this.checkOpenGL.MouseLeave += new System.EventHandler(this.checkbox_MouseLeave);
            // 
            // linkWeb
            // 
            this.linkWeb.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkWeb.BackColor = System.Drawing.Color.Transparent;
            this.linkWeb.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkWeb.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.linkWeb.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkWeb.LinkColor = System.Drawing.Color.OrangeRed;
            this.linkWeb.Location = new System.Drawing.Point(341, 51);
            this.linkWeb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkWeb.Name = "linkWeb";
            this.linkWeb.Size = new System.Drawing.Size(240, 51);
            this.linkWeb.TabIndex = 24;
            this.linkWeb.TabStop = true;
            this.linkWeb.Text = "Visit website";
            this.linkWeb.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkWeb.UseCompatibleTextRendering = true;
            this.linkWeb.VisitedLinkColor = System.Drawing.Color.Gold;
            this.linkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
            // 
            // linkForceUpdate
            // 
            this.linkForceUpdate.ActiveLinkColor = System.Drawing.Color.WhiteSmoke;
            this.linkForceUpdate.BackColor = System.Drawing.Color.Transparent;
            this.linkForceUpdate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkForceUpdate.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.linkForceUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkForceUpdate.LinkColor = System.Drawing.Color.Snow;
            this.linkForceUpdate.Location = new System.Drawing.Point(345, 5);
            this.linkForceUpdate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkForceUpdate.Name = "linkForceUpdate";
            this.linkForceUpdate.Size = new System.Drawing.Size(240, 26);
            this.linkForceUpdate.TabIndex = 25;
            this.linkForceUpdate.TabStop = true;
            this.linkForceUpdate.Text = "Check for updates";
            this.linkForceUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkForceUpdate.UseCompatibleTextRendering = true;
            this.linkForceUpdate.VisitedLinkColor = System.Drawing.Color.Gold;
            this.linkForceUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkForceUpdate_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackgroundImage = global::Launcher.Properties.Resources.launcher_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(599, 426);
            this.Controls.Add(this.linkForceUpdate);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.checkOpenGL);
            this.Controls.Add(this.checkFullscreen);
            this.Controls.Add(this.linkWeb);
            this.Controls.Add(this.linkDemo);
            this.Controls.Add(this.lDemoTxt);
            this.Controls.Add(this.lDemoHead);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.updater);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lMessageHeader);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.lMessage);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Family Farm Launcher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.updater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.CheckBox checkFullscreen;
        private System.Windows.Forms.Label lMessage;
        private System.Windows.Forms.Label lMessageHeader;
        private System.Windows.Forms.ComboBox cbLanguage;
        private wyDay.Controls.AutomaticUpdater updater;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lDemoHead;
        private System.Windows.Forms.Label lDemoTxt;
        private System.Windows.Forms.LinkLabel linkDemo;
        private System.Windows.Forms.CheckBox checkOpenGL;
        private System.Windows.Forms.LinkLabel linkWeb;
        private System.Windows.Forms.LinkLabel linkForceUpdate;
	}
}
