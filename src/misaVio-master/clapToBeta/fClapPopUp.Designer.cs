namespace clapToBeta
{
    partial class fClapPopUp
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
                trayIcon.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnStartListen = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBackToWork = new System.Windows.Forms.Button();
            this.wbAds = new System.Windows.Forms.WebBrowser();
            this.lLinkToBuy = new System.Windows.Forms.LinkLabel();
            this.lCheckYourBrowser = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "label22";
            this.label2.Visible = false;

            // 
            // btnStartListen
            // 
            this.btnStartListen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStartListen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartListen.ForeColor = System.Drawing.Color.White;
            this.btnStartListen.Location = new System.Drawing.Point(15, 13);
            this.btnStartListen.Name = "btnStartListen";
            this.btnStartListen.Size = new System.Drawing.Size(267, 47);
            this.btnStartListen.TabIndex = 3;
            this.btnStartListen.Text = "Start Listen";
            this.btnStartListen.UseMnemonic = false;
            this.btnStartListen.UseVisualStyleBackColor = false;
            this.btnStartListen.Click += new System.EventHandler(this.btnStartListen_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "label3";
            this.label3.Visible = false;

            // 
            // btnBackToWork
            // 
            this.btnBackToWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBackToWork.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackToWork.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnBackToWork.ForeColor = System.Drawing.Color.White;
            this.btnBackToWork.Location = new System.Drawing.Point(15, 13);
            this.btnBackToWork.Name = "btnBackToWork";
            this.btnBackToWork.Size = new System.Drawing.Size(267, 47);
            this.btnBackToWork.TabIndex = 5;
            this.btnBackToWork.Text = "Back To Work";
            this.btnBackToWork.UseMnemonic = false;
            this.btnBackToWork.UseVisualStyleBackColor = false;
            this.btnBackToWork.Visible = false;
            this.btnBackToWork.Click += new System.EventHandler(this.btnBackToWork_Click);
            // 
            // wbAds
            // 
            this.wbAds.Location = new System.Drawing.Point(-3, 77);
            this.wbAds.Margin = new System.Windows.Forms.Padding(0);
            this.wbAds.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAds.Name = "wbAds";
            this.wbAds.ScriptErrorsSuppressed = true;
            this.wbAds.ScrollBarsEnabled = false;
            this.wbAds.Size = new System.Drawing.Size(300, 250);
            this.wbAds.TabIndex = 7;
            this.wbAds.Url = new System.Uri("http://shop.example/ads.php", System.UriKind.Absolute);
            this.wbAds.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbAds_DocumentCompleted);
            this.wbAds.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wbAds_Navigating);
            // 
            // lLinkToBuy
            // 
            this.lLinkToBuy.AutoSize = true;
            this.lLinkToBuy.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLinkToBuy.LinkColor = System.Drawing.Color.Silver;
            this.lLinkToBuy.Location = new System.Drawing.Point(12, 329);
            this.lLinkToBuy.Name = "lLinkToBuy";
            this.lLinkToBuy.Size = new System.Drawing.Size(81, 17);
            this.lLinkToBuy.TabIndex = 8;
            this.lLinkToBuy.TabStop = true;
            this.lLinkToBuy.Text = "shop.example";
            this.lLinkToBuy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lLinkToBuy.VisitedLinkColor = System.Drawing.Color.Silver;
            this.lLinkToBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLinkToBuy_LinkClicked);
            // 
            // lCheckYourBrowser
            // 
            this.lCheckYourBrowser.AutoSize = true;
            this.lCheckYourBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lCheckYourBrowser.Location = new System.Drawing.Point(50, 165);
            this.lCheckYourBrowser.Name = "lCheckYourBrowser";
            this.lCheckYourBrowser.Size = new System.Drawing.Size(194, 24);
            this.lCheckYourBrowser.TabIndex = 9;
            this.lCheckYourBrowser.Text = "Check your browser...";
            // 
            // fClapPopUp
            // 
            this.AcceptButton = this.btnStartListen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(294, 355);
            this.ControlBox = false;
            this.Controls.Add(this.wbAds);
            this.Controls.Add(this.lCheckYourBrowser);
            this.Controls.Add(this.lLinkToBuy);
            this.Controls.Add(this.btnBackToWork);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnStartListen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fClapPopUp";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ClapTo";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fClapPopUp_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnStartListen;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Button btnBackToWork;
        private System.Windows.Forms.WebBrowser wbAds;
        private System.Windows.Forms.LinkLabel lLinkToBuy;
        private System.Windows.Forms.Label lCheckYourBrowser;
    }
}
