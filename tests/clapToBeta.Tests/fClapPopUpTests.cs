/*
 * Tests the clap pop-up through its real UI thread, with the microphone fed by a generated WAV of
 * claps. PopUpFixture writes that WAV, points CLAPTO_MIC at it, clears the Run value, starts
 * fClapPopUp on an STA thread and waits for its Load event. Each test then reaches the form
 * through Invoke and private fields. All tests share that one pop-up, so each test must leave the
 * boost and the startup registration as the next test expects them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NAudio.CoreAudioApi;
using Xunit;

namespace clapToBeta.Tests
{
    // One fClapPopUp a process (its text dictionary is static): it runs on its own thread,
    // with Application.Run as Program runs it, and the tests work it through Invoke.
    public class PopUpFixture : IDisposable
    {
        /// <summary>
        /// Mono keeps this key under HOME/.mono/registry, which the logon test creates by hand.
        /// </summary>
        public const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public fClapPopUp popUp;
        public object registeredAtStart;
        private object registeredBefore;

        public PopUpFixture()
        {
            // The microphone: a clap (50 ms, loud) at the start of every second but the first
            string wav = Path.Combine(Path.GetTempPath(), "clapto_claps.wav");
            // 300 seconds of mono audio at 8000 samples a second, so claps keep coming for as long
            // as the tests run.
            int samples = 8000 * 300;
            using (BinaryWriter w = new BinaryWriter(File.Create(wav)))
            {
                // The RIFF size is 36 header bytes after "RIFF" and its size field, plus 2 bytes
                // per sample.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                // The fmt values are PCM, 1 channel, 8000 Hz and 16000 bytes a second; the stub
                // multiplies channels by rate, giving 1 × 8000 = 8000 samples a second.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000);
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(samples * 2);
                // Samples 8000 to 8399 of each second are 30000, which reads as 30000 / 32768 ≈
                // 0.92 at full boost, above the 0.5 clap level.
                for (int i = 0; i < samples; i++)
                    w.Write((short)(i >= 8000 && i % 8000 < 400 ? 30000 : 0));
            }
            Environment.SetEnvironmentVariable("CLAPTO_MIC", wav);

            // Windows always has the Run key; the constructor must write appName into it
            RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey);
            // The old value is kept so Dispose can put it back.
            registeredBefore = run.GetValue(Properties.Settings.Default.appName);
            // The value is removed first, so registeredAtStart proves that the constructor wrote
            // it.
            run.DeleteValue(Properties.Settings.Default.appName, false);
            Properties.Settings.Default.appFirstTime = false; // else the first run takes the system's language
            Properties.Settings.Default.defaultLanguage = "en-US";

            ManualResetEvent created = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                popUp = new fClapPopUp(true);
                // This is read before Application.Run, so it shows the registry state the
                // constructor alone produced.
                registeredAtStart = run.GetValue(Properties.Settings.Default.appName);
                popUp.Load += (s, e) => created.Set();
                Application.Run(popUp);
            });
            // WinForms needs an STA thread, and the background flag keeps this thread from holding
            // the test process open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // popUp is only safe to use after Load has fired on the UI thread.
            Assert.True(created.WaitOne(30000), "fClapPopUp did not start");
        }

        /// <summary>
        /// Invoke runs the delegate on the form's thread and returns its result as an object.
        /// </summary>
        public T Ui<T>(Func<T> f) { return (T)popUp.Invoke(f); }
        public void Ui(Action a) { popUp.Invoke(a); }
        public T Field<T>(object o, string name)
        {
            // Reads a private instance field by name and fails if no such field exists.
            return Ui(() => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o));
        }
        public Menu.MenuItemCollection Tray()
        {
            // The tests use item 1 as the startup submenu and item 2 as the settings entry.
            return Field<NotifyIcon>(popUp, "trayIcon").ContextMenu.MenuItems;
        }
        // Waits until the condition, read on the form's thread, holds
        public bool Until(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // Polls every 10 ms and returns false on timeout instead of throwing.
                if (Ui(condition))
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        public void Dispose()
        {
            // The form is closed on its own thread before the registry is restored.
            Ui(() => popUp.Close());
            RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true);
            if (registeredBefore == null)
                run.DeleteValue(Properties.Settings.Default.appName, false);
            else
                run.SetValue(Properties.Settings.Default.appName, registeredBefore);
        }
    }

    /// <summary>
    /// The fixture is shared, so state left by one test, such as the listener, carries into the
    /// next.
    /// </summary>
    public class fClapPopUpTests : IClassFixture<PopUpFixture>
    {
        private PopUpFixture f;
        public fClapPopUpTests(PopUpFixture i_fixture) { f = i_fixture; }

        [Fact]
        public void StartRegistersInRunAndShowsEnglishTexts()
        {
            Assert.Equal(Application.ExecutablePath, f.registeredAtStart);
            Assert.Equal("Start Listen", f.Ui(() => f.popUp.Controls["btnStartListen"].Text));
        }

        [Fact]
        public void FirstStartAtLogonRunsOnWithoutRestarting()
        {
            // The program as Windows starts it at logon: first run, working folder elsewhere, own (Mono) home
            string home = Path.Combine(Path.GetTempPath(), "clapto_first_start");
            if (Directory.Exists(home))
                Directory.Delete(home, true);
            // Gives the fresh home a Run key, since Mono keeps its registry under HOME.
            Directory.CreateDirectory(Path.Combine(home, ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clapToBeta.exe") + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = home;
            start.EnvironmentVariables["HOME"] = home;
            // The test then searches only the new home for user.config.
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (Process app = Process.Start(start))
            {
                // Still running after 5 s counts as a pass, and the process is then killed.
                bool exited = app.WaitForExit(5000);
                if (!exited)
                    app.Kill();
                Assert.False(exited, "the first start exited");
            }
            // Single requires exactly one user.config under the new home.
            string settings = File.ReadAllText(Directory.GetFiles(home, "user.config", SearchOption.AllDirectories).Single());
            Assert.Contains("<value>False</value>", settings); // appFirstTime, the one flag saved
        }

        [Fact]
        public void ClapShowsPopUpAndBackToWorkListensAgain()
        {
            f.Ui(() => ((Button)f.popUp.Controls["btnStartListen"]).PerformClick());
            Assert.False(f.Ui(() => f.popUp.Visible));
            FormSettings first = f.Field<FormSettings>(f.popUp, "listener");
            int firstClaps = 0;
            f.Ui(() => first.clapToDetectedInLive += (s, e) => firstClaps++);
            // Claps come once a second, so the 5 s wait covers several of them.
            Assert.True(f.Until(() => f.popUp.Visible && f.popUp.btnBackToWork.Visible));

            // Back To Work unmutes the microphone before listening again
            f.Field<MMDevice>(f.popUp, "defaultDevice").AudioEndpointVolume.Mute = true;
            f.Ui(() => f.popUp.btnBackToWork.PerformClick());
            Assert.False(f.Ui(() => f.popUp.Visible));
            Assert.True(f.Until(() => f.popUp.Visible));
            // The handler added on the first listener counted exactly one clap.
            Assert.Equal(1, firstClaps);

            // Settings opened and closed while listening leave the listening on
            f.Ui(() =>
            {
                // All three steps run in a single Invoke, so no clap is read between them.
                f.popUp.btnBackToWork.PerformClick();
                f.Tray()[2].PerformClick();
                f.Field<FormSettings>(f.popUp, "listener").Close();
            });
            Assert.True(f.Until(() => f.popUp.Visible));
        }

        [Fact]
        public void SettingsShowsLevelSetsBoostAndCatchesNoClap()
        {
            f.Ui(() => f.Tray()[2].PerformClick());
            FormSettings settings = f.Field<FormSettings>(f.popUp, "listener");
            bool clapped = false;
            f.Ui(() => settings.clapToDetectedInLive += (s, e) => clapped = true);
            Assert.True(f.Until(() => settings.Visible && settings.pbLevel.Value > 50, 3000));
            // Used only as a 1.5 s wait; its result is not checked.
            f.Until(() => clapped, 1500);
            Assert.False(clapped);

            MMDevice device = f.Field<MMDevice>(f.popUp, "defaultDevice");
            // At 0.3 boost a clap reads 0.92 × 0.3 ≈ 0.27, below the clap level.
            f.Ui(() => settings.tbBoost.Value = 30);
            Assert.Equal(0.3f, device.AudioEndpointVolume.MasterVolumeLevelScalar, 3);
            // Restores full boost so later tests still catch claps.
            f.Ui(() => settings.tbBoost.Value = 100);

            f.Ui(() => settings.Close());
            // Close here reports UserClosing, so FormClosing hides the window instead of disposing
            // it.
            Assert.False(f.Ui(() => settings.IsDisposed || settings.Visible));
        }

        [Fact]
        public void TrayStartupItemsRemoveAndRestoreRunValue()
        {
            RegistryKey run = Registry.CurrentUser.OpenSubKey(PopUpFixture.RunKey);
            MenuItem startup = f.Tray()[1];

            f.Ui(() => startup.MenuItems[1].PerformClick());
            Assert.Null(run.GetValue(Properties.Settings.Default.appName));
            Assert.False(startup.MenuItems[0].Checked);
            Assert.True(startup.MenuItems[1].Checked);

            f.Ui(() => startup.MenuItems[0].PerformClick());
            // Item 0 writes the executable path back, leaving the Run value registered for later
            // tests.
            Assert.Equal(Application.ExecutablePath, run.GetValue(Properties.Settings.Default.appName));
            Assert.True(startup.MenuItems[0].Checked);
            Assert.False(startup.MenuItems[1].Checked);
        }

        [Fact]
        public void EveryLanguageFileHoldsTheEnglishKeys()
        {
            // Each file is compared with English, including English itself.
            string[] files = { Properties.Resources.lang_en_US, Properties.Resources.lang_zh_CN,
                Properties.Resources.lang_ru_RU, Properties.Resources.lang_he_IL, Properties.Resources.lang_ar_AR };
            foreach (string file in files)
                Assert.Equal(Keys(files[0]), Keys(file));
        }

        private static string Keys(string i_languageFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(i_languageFile);
            // Sorting makes key order in the file irrelevant, while a duplicate key still changes
            // the joined string.
            return string.Join(",", xmlDoc.SelectNodes("root/data").Cast<XmlNode>()
                .Select(node => node.Attributes["name"].Value).OrderBy(key => key));
        }
    }
}
