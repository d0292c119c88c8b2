namespace clapToBeta
{
    partial class FormSettings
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
            this.components = new System.ComponentModel.Container();
            this.pbLevel = new System.Windows.Forms.ProgressBar();
            this.lBoost = new System.Windows.Forms.Label();
            this.tbBoost = new System.Windows.Forms.TrackBar();
            this.tmrListen = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbBoost)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLevel
            // 
            this.pbLevel.Location = new System.Drawing.Point(12, 12);
            this.pbLevel.Name = "pbLevel";
            this.pbLevel.Size = new System.Drawing.Size(270, 23);
            this.pbLevel.TabIndex = 0;
            // 
            // lBoost
            // 
            this.lBoost.AutoSize = true;
            this.lBoost.Location = new System.Drawing.Point(12, 47);
            this.lBoost.Name = "lBoost";
            this.lBoost.Size = new System.Drawing.Size(87, 13);
            this.lBoost.TabIndex = 1;
            this.lBoost.Text = "Microphone boost";
            // 
            // tbBoost
            // 
            this.tbBoost.Location = new System.Drawing.Point(12, 63);
            this.tbBoost.Maximum = 100;
            this.tbBoost.Name = "tbBoost";
            this.tbBoost.Size = new System.Drawing.Size(270, 45);
            this.tbBoost.TabIndex = 2;
            this.tbBoost.TickFrequency = 10;
            this.tbBoost.ValueChanged += new System.EventHandler(this.tbBoost_ValueChanged);
            // 
            // tmrListen
            // 
            this.tmrListen.Interval = 50;
            this.tmrListen.Tick += new System.EventHandler(this.tmrListen_Tick);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 111);
            this.Controls.Add(this.tbBoost);
            this.Controls.Add(this.lBoost);
            this.Controls.Add(this.pbLevel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettings_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FormSettings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tbBoost)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ProgressBar pbLevel;
        private System.Windows.Forms.Label lBoost;
        internal System.Windows.Forms.TrackBar tbBoost;
        private System.Windows.Forms.Timer tmrListen;
    }
}
