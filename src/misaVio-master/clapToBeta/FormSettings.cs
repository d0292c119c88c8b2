using System;
using System.Windows.Forms;
using NAudio.CoreAudioApi;

namespace clapToBeta
{
    public partial class FormSettings : Form
    {
        #region Globals
        // The microphone peak (0 to 1) from which a sound counts as a clap
        private const float clapLevel = 0.5f;
        // The microphone listened to, its level shown and its boost set
        private MMDevice device;
        // True: the settings window (level and boost, no clap caught)
        // False: listening in the background for the first clap
        public bool isSettings;
        // Raised once, on the first clap heard while listening
        public event EventHandler clapToDetectedInLive;
        #endregion

        #region Constractor
        public FormSettings(bool i_isSettings, MMDevice i_device)
        {
            this.isSettings = i_isSettings;
            this.device = i_device;

            // Controls exist only after InitializeComponent, so texts and boost are set after it.
            InitializeComponent();

            this.Text = fClapPopUp.getText("settings");
            lBoost.Text = fClapPopUp.getText("microphone_boost");
            // The track bar runs 0 to 100 and the device scalar 0 to 1, so a scalar of 0.755 shows
            // as 76. Unless the result is 0, this also raises tbBoost_ValueChanged, which writes
            // the rounded level back.
            tbBoost.Value = (int)Math.Round(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);

            tmrListen.Start();
        }
        #endregion

        #region Event Handlers
        // Reads the microphone on every tick: isSettings may change in between
        private void tmrListen_Tick(object sender, EventArgs e)
        {
            float peak = device.AudioMeterInformation.MasterPeakValue;

            if (isSettings)
            {
                // The bar keeps its default range of 0 to 100, and the cast truncates, so a peak
                // of 0.509 shows as 50.
                pbLevel.Value = (int)(peak * 100);
            }
            else if (peak > clapLevel)
            {
                // Stop listening: a clap is handed over only once
                tmrListen.Stop();
                clapToDetectedInLive?.Invoke(this, EventArgs.Empty);
            }
        }

        // Less boost: a louder clap is needed
        private void tbBoost_ValueChanged(object sender, EventArgs e)
        {
            device.AudioEndpointVolume.MasterVolumeLevelScalar = tbBoost.Value / 100f;
        }

        // The settings window reads the microphone only while it is shown
        private void FormSettings_VisibleChanged(object sender, EventArgs e)
        {
            // The background listener keeps its timer running whether or not it is shown.
            if (isSettings)
                tmrListen.Enabled = this.Visible;
        }

        // fClapPopUp shows the same window again, so closing it only hides it
        private void FormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the application exiting, still close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion
    }
}
