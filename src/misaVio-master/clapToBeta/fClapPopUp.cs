using System;
using System.Windows.Forms;
using Microsoft.Win32;
using NAudio.CoreAudioApi;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;

namespace clapToBeta
{
    public partial class fClapPopUp : Form
    {
        #region Globals
        // Dictionary for storing the main UI strings
        // used to locate the xml language file resource
        private Dictionary<string, string> languages = new Dictionary<string, string>();
        // Property used to catch clap events in real-time based on the microphone boost
        private float bigValue;
        // Used as a Boolean to stop the first loop info from ads iframe
        private bool isFirst = true;
        // Used as a Boolean to stop loop info from ads iframe
        private bool showAds;
        // Object uesd to dialog with the MicrophoneEnhancement
        // Not to dialog with the Public User UI
        private MMDevice defaultDevice;
        // Micophone input interface for ClapTo beta
        private MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
        // An Object that represents a Tray Icon which appears in the Notification Area
        private NotifyIcon trayIcon;
        // A Menu that displays in the Notification Area
        private ContextMenu trayMenu;
        // A sub menu
        private MenuItem langMenu;
        private MenuItem startupMenu;
        private bool isFree;

        private FormSettings listener;
        #endregion
    
        #region Constractor
        public fClapPopUp(bool i_isFree)
        {
            // Making the program run on startup, If the user disabled this feature
            // I want to enable it, on every time the program starts.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            // This runs on every start, regardless of startupWithWindows or the tray choice.
            rk.SetValue(Properties.Settings.Default.appName, Application.ExecutablePath);

            this.isFree = i_isFree;

            defaultDevice = devEnum.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Multimedia);

            // Set the project main languages as a dictionary
            languages.Add("en-US", "English");
            languages.Add("zh-CN", "中國的");
            languages.Add("ru-RU", "русский");
            languages.Add("he-IL", "עברית");
            languages.Add("ar-AR", "العربية");

            // if it's the first time application is been running
            // we'll set the default language of the Operating system.
            if (Properties.Settings.Default.appFirstTime)
            {
                // showAlert is false, so the language is only saved and no restart happens during
                // construction.
                setDefaultLanguage(Application.CurrentCulture.Name, false);
                Properties.Settings.Default.appFirstTime = false;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }

            // The strings must be loaded before loadForm and initTrayMenu call getText, or every
            // label shows the "_key_" marker.
            initTextDictionary();

            // This must precede loadForm and the ad checks below, since it creates the controls
            // they touch.
            InitializeComponent();

            loadForm();

            initTrayMenu();

            if (!isFree)
            {
                wbAds.Hide();
                lLinkToBuy.Hide();
                // Only the buttons, at y 13 to 60, remain in the 100 px height.
                this.Height = 100;
            }

            // This comes after the height change so the position uses the final size. Example:
            // with a 1920x1040 working area and a 294x355 form, Location is (1626, 685).
            sendWindowToBottomRight();
        }

        // Distractor
        ~fClapPopUp()
        {
            trayIcon.Visible = false;
        }
        #endregion

        #region Private Methods
        private void loadForm()
        { 
            // This replaces the address set in the designer with the configured one.
            wbAds.Url   = new Uri(Properties.Settings.Default.defaultAdsUri, UriKind.Absolute);
            
            lLinkToBuy.Text = getText("Get_ClapTo");
            btnStartListen.Text = getText("start_listen");
            btnBackToWork.Text = getText("back_to_work");
        }
        private void sendWindowToBottomRight()
        {
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(workingArea.Width - this.Width, workingArea.Height - this.Height);
        }
        // Running after the form is attached to the system tray
        // Building the tray menu
        private void initTrayMenu()
        {
            langMenu = new MenuItem();
            langMenu.Text = "Language";

            // This avoids "Language / Language" in English. A missing key still appends
            // "_language_".
            if (getText("language") != "Language")
                langMenu.Text += " / " + getText("language");

            MenuItem langMenuItem1 = new MenuItem();
            MenuItem langMenuItem2 = new MenuItem();
            MenuItem langMenuItem3 = new MenuItem();
            MenuItem langMenuItem4 = new MenuItem();
            MenuItem langMenuItem5 = new MenuItem();

            langMenuItem1.RadioCheck = true;
            langMenuItem2.RadioCheck = true;
            langMenuItem3.RadioCheck = true;
            langMenuItem4.RadioCheck = true;
            langMenuItem5.RadioCheck = true;

            langMenuItem1.Text = Properties.Settings.Default.lang_en_US;
            langMenuItem2.Text = Properties.Settings.Default.lang_zh_CN;
            langMenuItem3.Text = Properties.Settings.Default.lang_ru_RU;
            langMenuItem4.Text = Properties.Settings.Default.lang_he_IL;
            langMenuItem5.Text = Properties.Settings.Default.lang_ar_AR;

            langMenuItem1.Click += new EventHandler(langMenuItem1_Click);
            langMenuItem2.Click += new EventHandler(langMenuItem2_Click);
            langMenuItem3.Click += new EventHandler(langMenuItem3_Click);
            langMenuItem4.Click += new EventHandler(langMenuItem4_Click);
            langMenuItem5.Click += new EventHandler(langMenuItem5_Click);

            langMenu.MenuItems.Add(langMenuItem1);
            langMenu.MenuItems.Add(langMenuItem2);
            langMenu.MenuItems.Add(langMenuItem3);
            langMenu.MenuItems.Add(langMenuItem4);
            langMenu.MenuItems.Add(langMenuItem5);

            // For a language outside these five, no item is checked.
            switch (Properties.Settings.Default.defaultLanguage)
            {
                case "en-US":
                    langMenuItem1.Checked = true;
                    break;
                case "zh-CN":
                    langMenuItem2.Checked = true;
                    break;
                case "ru-RU":
                    langMenuItem3.Checked = true;
                    break;
                case "he-IL":
                    langMenuItem4.Checked = true;
                    break;
                case "ar-AR":
                    langMenuItem5.Checked = true;
                    break;
            }

            startupMenu = new MenuItem();
            startupMenu.Text = getText("Enable_Disable") + " " + getText("on_startup");

            MenuItem stUp1 = new MenuItem();
            MenuItem stUp2 = new MenuItem();

            stUp1.RadioCheck = true;
            stUp2.RadioCheck = true;

            stUp1.Text = getText("Enable_on_startup");
            stUp2.Text = getText("Disable_on_startup");

            if (Properties.Settings.Default.startupWithWindows)
            { stUp1.Checked = true; stUp2.Checked = false; }
            else
            { stUp1.Checked = false; stUp2.Checked = true; }

            stUp1.Click += new EventHandler(SetStartupTrue);
            stUp2.Click += new EventHandler(SetStartupFalse);

            startupMenu.MenuItems.Add(stUp1);
            startupMenu.MenuItems.Add(stUp2);

            // setStartup reaches the startup items as MenuItems[1], so the order of these
            // additions must not change.
            trayMenu = new ContextMenu();
            trayMenu.MenuItems.Add(langMenu);
            trayMenu.MenuItems.Add(startupMenu);
            trayMenu.MenuItems.Add(getText("settings"), new EventHandler(OnOpenSettings));
            trayMenu.MenuItems.Add(getText("visit_site"), new EventHandler(OnVisitSite));
            trayMenu.MenuItems.Add(getText("exit"), new EventHandler(OnExit));

            trayIcon = new NotifyIcon();
            trayIcon.Text = Properties.Settings.Default.appName;

            // The 16x16 image is taken from the icon file beside the executable. A missing file
            // throws.
            trayIcon.Icon = new System.Drawing.Icon(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "claptp_16_32.ico"), 16, 16);
            trayIcon.ContextMenu = trayMenu;

            trayIcon.Visible = true;
        }

        private void OnOpenSettings(object sender, EventArgs e)
        {
            // listener is shared with beginListen. A listening instance is replaced by a new one
            // in settings mode instead of being reused.
            if (listener == null || !listener.isSettings)
            {
                listener = new FormSettings(true, defaultDevice);
            }
            listener.isSettings = true;
            listener.Show();
        }
        private void OnVisitSite(object sender, EventArgs e)
        {
            Process.Start(Properties.Settings.Default.defaultBuyUri);
        }
        private void SetStartupTrue(object sender, EventArgs e) { setStartup(true); }
        private void SetStartupFalse(object sender, EventArgs e) { setStartup(false); }
        private void setStartup(bool chkStartUp)
        {
            // Checking the registry to enable or disable startup with windows
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (chkStartUp)
            {
                rk.SetValue(Properties.Settings.Default.appName, Application.ExecutablePath);
                // Both indexes depend on the order built in initTrayMenu: startup menu second,
                // Enable before Disable.
                trayMenu.MenuItems[1].MenuItems[0].Checked = true;
                trayMenu.MenuItems[1].MenuItems[1].Checked = false;
            }
            else
            {
                // false means a missing value is ignored instead of throwing. The
                // startupWithWindows setting is not changed here.
                rk.DeleteValue(Properties.Settings.Default.appName, false);
                trayMenu.MenuItems[1].MenuItems[0].Checked = false;
                trayMenu.MenuItems[1].MenuItems[1].Checked = true;
            }
        }

        private void langMenuItem1_Click(object sender, EventArgs e) { setDefaultLanguage(Properties.Settings.Default.lang_en_US_key); }
        private void langMenuItem2_Click(object sender, EventArgs e) { setDefaultLanguage(Properties.Settings.Default.lang_zh_CN_key); }
        private void langMenuItem3_Click(object sender, EventArgs e) { setDefaultLanguage(Properties.Settings.Default.lang_ru_RU_key); }
        private void langMenuItem4_Click(object sender, EventArgs e) { setDefaultLanguage(Properties.Settings.Default.lang_he_IL_key); }
        private void langMenuItem5_Click(object sender, EventArgs e) { setDefaultLanguage(Properties.Settings.Default.lang_ar_AR_key); }
        // Set the chosen language and restart the project
        private void setDefaultLanguage(string language, bool showAlert = true)
        {
            Properties.Settings.Default.defaultLanguage = language;
            Properties.Settings.Default.Save();

            if (showAlert)
            {
                // Save comes first so the restarted process reads the new language in
                // initTextDictionary. This process's static dictionary is not reloaded.
                Application.Restart();
                loadForm();
            }
        }
        // Starts the main form invisibale at the very begining
        protected override void OnLoad(EventArgs e)
        {
            // This keeps the popup hidden until a clap is detected.
            Visible = false; // Hide form window.
            ShowInTaskbar = false; // Remove from taskbar.
            base.OnLoad(e);
        }
        // Main exit from application (from the tray menu)
        private void OnExit(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region Public Methods
        
        private void languageChange_Click(object sender, EventArgs e)
        {
            btnStartListen.Visible = false;
            this.btnBackToWork.Visible = true;
            wbAds.Show();
            actListen();
        }

        private void btnStartListen_Click(object sender, EventArgs e)
        {
            btnStartListen.Visible = false;
            this.btnBackToWork.Visible = true;
            wbAds.Show();
            actListen();
        }

        private void btnBackToWork_Click(object sender, EventArgs e)
        {
            // This unmutes the default capture endpoint before listening resumes.
            defaultDevice.AudioEndpointVolume.Mute = false;
            wbAds.Show();
            actListen();
        }

        private void actListen()
        {
            this.Hide();
            wbAds.Url = new Uri(Properties.Settings.Default.defaultAdsUri, UriKind.Absolute);
            beginListen();
        }
        
        // Creates the Device input object (Microphone) and waiting for the first clap
        private void beginListen()
        {
            // A new listener is created on every call. Show runs its load handling, and Hide keeps
            // it off screen.
            listener = new FormSettings(false, defaultDevice);

            listener.clapToDetectedInLive += new EventHandler(onClapToDetectedInLive);
            listener.Show();
            listener.Hide();
        }
        #endregion

        #region Event Handlers
        // Catched the Pop action by the user
        // And set the form to stay in the curent app
        private void onClapToDetectedInLive(object sender, EventArgs e)
        {
            this.Show();
            listener.Hide();
        }

        // Move the user to the web page for buying new products
        private void lLinkToBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Properties.Settings.Default.defaultBuyUri);
        }

        private void wbAds_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // If Url is null return
            if (wbAds.Url == null)
            {
                return;
            }

            string url = wbAds.Url.ToString();

            // Checking if the url has been changed, this will happen after the first redirect
            if (url != Properties.Settings.Default.defaultAdsUri)
            {
                if (isFirst)
                {
                    wbAds.Hide();

                    // Only http and https pages are passed to Process.Start, so other schemes are
                    // never launched.
                    if (isWebUri(wbAds.Url))
                    {
                        Process webBrowser = new Process();
                        webBrowser.StartInfo.FileName = wbAds.Url.AbsoluteUri;
                        webBrowser.Start();
                    }

                    isFirst = false;

                    return;
                }
            }
            else
            {
                isFirst = true;
            }
        }

        // Only web pages are handed over to the system browser
        private static bool isWebUri(Uri uri)
        {
            return uri != null && uri.IsAbsoluteUri &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void wbAds_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This runs only after a hand-off in wbAds_Navigating left isFirst false and the
            // browser hidden. It reloads the ad page. The browser stays hidden until Start Listen
            // or Back To Work shows it again.
            if (!isFirst && !wbAds.Visible)
            {
                wbAds.Url = new Uri(Properties.Settings.Default.defaultAdsUri, UriKind.Absolute);
                wbAds.Navigate(Properties.Settings.Default.defaultAdsUri);
                showAds = true;
            }
        }

        #region Application Localization
        // Set the XML data resource dictionary
        // To provide the application language strings
        private static SortedDictionary<string, string> textDictionary = new SortedDictionary<string, string>();
        // Used like "getText()" to provide a single string in the
        // requested appliocation language (set in the project properties)
        public static string getText(string key)
        {
            String myText = null;
            try
            {
                myText = textDictionary[key];
            }
            catch (Exception)
            {
                // A missing key yields a visible marker instead of an exception, e.g. "exit"
                // becomes "_exit_".
                myText = "_" + key + "_";
            }

            return myText;
        }
        // Create a new XmlDocument and load it with the requeset language resuorces
        // build the same text resource upon every language (loaded from the Recource properies.Resources
        private void initTextDictionary() {
            XmlDocument xmlDoc = new XmlDocument();
            switch (Properties.Settings.Default.defaultLanguage)
            {
                case "en-US": xmlDoc.LoadXml(Properties.Resources.lang_en_US); break;
                case "zh-CN": xmlDoc.LoadXml(Properties.Resources.lang_zh_CN); break;
                case "he-IL": xmlDoc.LoadXml(Properties.Resources.lang_he_IL); break;
                case "ru-RU": xmlDoc.LoadXml(Properties.Resources.lang_ru_RU); break;
                case "ar-AR": xmlDoc.LoadXml(Properties.Resources.lang_ar_AR); break;
                // An unknown culture falls back to English, such as the OS culture passed in on
                // the first run.
                default:
                    xmlDoc.LoadXml(Properties.Resources.lang_en_US);
                    break;
            }

            var elements = xmlDoc.SelectNodes("root/data");
            foreach (XmlNode node in elements)
            {
                // Each root/data element needs a name attribute and a value child, or this throws.
                // textDictionary is static and filled with Add, so a duplicate name, or a second
                // call in the same process, throws ArgumentException.
                textDictionary.Add(node.Attributes["name"].Value, node["value"].InnerText);
            }
        }
        #endregion
        
        // events handler on application close
        private void fClapPopUp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiding the icon here keeps it from lingering in the notification area after exit.
            trayIcon.Visible = false;
            Properties.Settings.Default.Save();
        }

        #endregion
    }
}
