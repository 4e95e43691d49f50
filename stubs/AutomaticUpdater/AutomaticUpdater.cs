// Stand-in for wyUpdate's AutomaticUpdater control, which no package registry serves: only the
// members the launcher uses. It drives the wyUpdate program (stubs/wyUpdate.exe here) as the
// control does: a check run reports back through the events, and InstallNow hands over to it.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public enum UpdateType { CheckAndDownload }

    public class SuccessArgs : EventArgs { }

    public class FailArgs : EventArgs { }

    public delegate void SuccessHandler(object sender, SuccessArgs e);

    public delegate void FailHandler(object sender, FailArgs e);

    /// <summary>
    /// Texts the control shows to the player.
    /// </summary>
    public class UpdaterTranslation
    {
        public string AlreadyUpToDate, Checking, InstallOnNextStart, UpdateAvailable, UpdateFailed,
            ViewChangesMenu, StopDownloading, StopExtracting, StopChecking, HideMenu, Downloading,
            UpdateNowButton, FailedToCheck, FailedToDownload, FailedToExtract, Extracting, SuccessfullyUpdated;
    }

    public class AutomaticUpdater : Control, ISupportInitialize
    {
        // wyUpdate exits with 0 when no update is found and with 2 when one is.
        private const string CheckSwitch = " /justcheck";
        private Process checking;

        public AutomaticUpdater()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler Cancelled, ReadyToBeInstalled, UpdateAvailable;
        public event FailHandler CheckingFailed, DownloadingOrExtractingFailed;
        public event SuccessHandler UpdateSuccessful, UpToDate;

        public string Arguments { get; set; }
        public Form ContainerForm { get; set; }
        public int DaysBetweenChecks { get; set; }
        public string GUID { get; set; }
        public UpdateType UpdateType { get; set; }
        public int WaitBeforeCheckSecs { get; set; }
        public string wyUpdateCommandline { get; set; }
        public string wyUpdateLocation { get; set; }
        public UpdaterTranslation Translation { get; } = new UpdaterTranslation();

        /// <summary>
        /// When the last check got an answer; DateTime.MinValue before any.
        /// </summary>
        public DateTime LastCheckDate
        {
            get { return File.Exists(LastCheckFile) ? new DateTime(long.Parse(File.ReadAllText(LastCheckFile))) : DateTime.MinValue; }
        }

        private string LastCheckFile
        {
            get { return Path.Combine(Application.StartupPath, GUID + ".lastcheck"); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Starts a check and returns at once; its outcome is raised on the window's thread.
        /// </summary>
        public void ForceCheckForUpdate()
        {
            SynchronizationContext window = SynchronizationContext.Current;
            Process run = Prepare(wyUpdateCommandline + CheckSwitch);
            run.EnableRaisingEvents = true;
            run.Exited += delegate { window.Post(delegate { CheckEnded(run); }, null); };
            try
            {
                run.Start();
                checking = run;
            }
            catch (Exception)
            {
                CheckingFailed?.Invoke(this, new FailArgs());
            }
        }

        private void CheckEnded(Process run)
        {
            // A cancelled run is no longer the current one, and is not reported.
            if (run != checking) return;
            checking = null;

            int code = run.ExitCode;
            if (code == 0 || code == 2)
            {
                File.WriteAllText(LastCheckFile, DateTime.Now.Ticks.ToString());
            }
            if (code == 0)
            {
                UpToDate?.Invoke(this, new SuccessArgs());
            }
            else if (code == 2)
            {
                UpdateAvailable?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                CheckingFailed?.Invoke(this, new FailArgs());
            }
        }

        /// <summary>
        /// A click while a check runs stops that check.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Process run = checking;
            if (run == null) return;
            checking = null;
            try
            {
                run.Kill();
            }
            catch (InvalidOperationException)
            {
                // it ended meanwhile
            }
            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hands over to wyUpdate, which installs the update, and closes the window.
        /// </summary>
        public void InstallNow()
        {
            Prepare(wyUpdateCommandline).Start();
            ContainerForm.Close();
        }

        private Process Prepare(string arguments)
        {
            Process run = new Process();
            run.StartInfo.FileName = wyUpdateLocation;
            run.StartInfo.Arguments = arguments;
            run.StartInfo.UseShellExecute = false;
            return run;
        }
    }
}
