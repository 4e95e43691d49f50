/*
 * Drives the launcher window end to end from the game layout around the test executable. The
 * constructor clears what earlier runs leave behind (last-check files, settings, build file, the
 * installed patch and the pending update folder), so each test begins like a first start. Dispose
 * removes any forms and news server that remain. Each test starts a form on a Windows Forms
 * synchronization context and finds controls by name. It then pumps messages with WaitFor until
 * the update check or news download has answered, and asserts on the controls and on the settings
 * file written when the form closes. News requests go through a proxy: a refusing port by default,
 * or a local Python server started by ServeNews.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IniParser;
using Launcher.Properties;
using wyDay.Controls;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// Runs the launcher from the test's own game layout (see Launcher.Tests.csproj), with the
    /// wyUpdate stand-in beside it, as the program does.
    /// </summary>
    public class LauncherTests : IDisposable
    {
        /// <summary>
        /// Directory of the running test executable, which also serves as Application.StartupPath.
        /// The tests treat it as the folder holding wyUpdate.exe, Farm.exe, build.cfg and the
        /// updater's .lastcheck files.
        /// </summary>
        static readonly string Win32 = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Game root, two levels above Win32; it holds user/appconfig.cfg,
        /// scripts/game/language.tmx, patch.txt and the update folder.
        /// </summary>
        static readonly string Game = Path.GetFullPath(Path.Combine(Win32, "..", ".."));
        /// <summary>
        /// Two levels above the game root; news-server.py and timeline.xml are read from here.
        /// </summary>
        static readonly string Stubs = Path.Combine(Game, "..", "..", "stubs");
        static readonly string Config = Path.Combine(Game, "user", "appconfig.cfg");
        static readonly string Build = Path.Combine(Win32, "build.cfg");
        /// <summary>
        /// Server process started by ServeNews; it stays null in tests that serve no news, and
        /// Dispose kills it.
        /// </summary>
        Process news;

        public LauncherTests()
        {
            // The updater's last check date comes from GUID + ".lastcheck" under the startup path.
            // With these files deleted, no check counts as recent, so every start runs a fresh
            // check.
            foreach (string file in Directory.GetFiles(Win32, "*.lastcheck").Concat(new[] { Config, Build, Path.Combine(Game, "patch.txt") }))
            {
                File.Delete(file);
            }
            // A leftover update folder would let the check report an update to tests that expect
            // "Play!", so it is removed with its contents.
            if (Directory.Exists(Path.Combine(Game, "update")))
            {
                Directory.Delete(Path.Combine(Game, "update"), true);
            }
            // No news server unless a test starts one: the download is refused at once.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
        }

        /// <summary>
        /// xUnit makes one instance per test and calls this afterwards, so forms and a server left
        /// by a failing test do not leak into the next one.
        /// </summary>
        public void Dispose()
        {
            // ToArray takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Dispose();
            }
            if (news != null)
            {
                news.Kill();
            }
        }

        /// <summary>
        /// The context is installed before the form exists, so the updater captures it as
        /// SynchronizationContext.Current. Its process-exit callback then posts the check's outcome
        /// to this thread, where WaitFor's DoEvents runs it.
        /// </summary>
        static Form1 Start()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form1 form = new Form1();
            // Show is needed for the Visible assertions, since a control reports Visible as false
            // while its form is hidden.
            form.Show();
            return form;
        }

        /// <summary>
        /// The search descends into nested containers. A missing name throws on [0], and a control
        /// of another type throws on the cast.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Polls every 20 ms for up to 20 seconds, pumping messages so posted callbacks, timers and
        /// BackgroundWorker completions run on this thread. The final assertion makes a timeout
        /// fail the test instead of passing silently.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Assert.True(done());
        }

        /// <summary>
        /// Calls a protected On... handler by reflection, which simulates mouse enter, leave or
        /// clicks without real input.
        /// </summary>
        static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        /// <summary>
        /// The field must be declared on the object's runtime type, because reflection with
        /// NonPublic does not return private fields of base classes.
        /// </summary>
        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        // The placeholder art is blank, each piece in its own transparent colour.
        static bool Shows(Image shown, Bitmap art)
        {
            // Only the top-left pixel is compared, and the shown Image must be a Bitmap for the
            // cast to succeed.
            return ((Bitmap)shown).GetPixel(0, 0) == art.GetPixel(0, 0);
        }

        /// <summary>
        /// Parses the file again on every call, so the result reflects what the form wrote when it
        /// closed.
        /// </summary>
        static IniParser.Model.IniData ReadConfig()
        {
            return new FileIniDataParser().ReadFile(Config);
        }

        void ServeNews(string timeline)
        {
            // The server gets the timeline file and a second argument, and its first output line
            // ends with ":port".
            ProcessStartInfo server = new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs, "news-server.py") + "\" \"" + timeline + "\" 0");
            server.UseShellExecute = false;
            server.RedirectStandardOutput = true;
            news = Process.Start(server);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(news.StandardOutput.ReadLine().Split(':').Last()));
        }

        [Fact]
        public void StartsFromLayoutWithoutSettings()
        {
            Form1 form = Start();
            // Starting without settings creates an empty file; values appear only when the form
            // closes.
            Assert.Equal("", File.ReadAllText(Config));
            ComboBox languages = Find<ComboBox>(form, "cbLanguage");
            Assert.Equal(new[] { "English", "Deutsch" }, languages.Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal("English", languages.Text);
            Assert.Equal("Hello,", Find<Label>(form, "lMessageHeader").Text);
            Button play = Find<Button>(form, "btnPlay");
            // Play stays disabled while the first check runs, and is enabled by the posted answer
            // that WaitFor pumps.
            Assert.False(play.Enabled);
            WaitFor(() => play.Enabled);
            Assert.Equal("Play!", play.Text);

            // Closing writes the defaults: fullscreen on, Direct3D9, and the code of the shown
            // language.
            form.Close();
            var config = ReadConfig();
            Assert.Equal("true", config["ogre"]["fullscreen"]);
            Assert.Equal("Direct3D9 Rendering Subsystem", config["ogre"]["render_system"]);
            Assert.Equal("EN-UK", config["user"]["language"]);
        }

        [Fact]
        public void ReadsSettingsAndSavesOnlyChanges()
        {
            File.WriteAllText(Config, "[user]\nlanguage=DE-DE\n[ogre]\nrender_system=OpenGL Rendering Subsystem\n");
            Form1 form = Start();
            Assert.Equal("Deutsch", Find<ComboBox>(form, "cbLanguage").Text);
            Assert.True(Find<CheckBox>(form, "checkOpenGL").Checked);
            // Fullscreen is missing from the file, so it defaults to checked; closing then writes
            // "true" for it.
            Assert.True(Find<CheckBox>(form, "checkFullscreen").Checked);
            Button play = Find<Button>(form, "btnPlay");
            WaitFor(() => play.Enabled);
            form.Close();
            Assert.Equal("true", ReadConfig()["ogre"]["fullscreen"]);

            // A language that the TMX lacks is not selected, so nothing here changes the settings;
            // the check above was recent, so none runs now (its answer would translate into it).
            string unchanged = "[user]\nlanguage=FR-FR\n[ogre]\nfullscreen=false\nrender_system=Direct3D9 Rendering Subsystem\n";
            File.WriteAllText(Config, unchanged);
            form = Start();
            Assert.False(Find<CheckBox>(form, "checkFullscreen").Checked);
            form.Close();
            // The file matches byte for byte: the FR-FR value survives although it cannot be
            // selected, because nothing was rewritten.
            Assert.Equal(unchanged, File.ReadAllText(Config));
        }

        [Fact]
        public void OptionsWriteSettingsAndSwapImages()
        {
            Form1 form = Start();
            CheckBox fullscreen = Find<CheckBox>(form, "checkFullscreen"), openGL = Find<CheckBox>(form, "checkOpenGL");
            Button play = Find<Button>(form, "btnPlay");
            fullscreen.Checked = false;
            openGL.Checked = true;
            // Image names pair state with hover. Unchecked shows _0 and checked shows _1; hovering
            // adds a second digit (_01, _11), and leaving restores the plain image.
            Assert.True(Shows(fullscreen.Image, Resources.launcher_checkbox_0));
            Assert.True(Shows(openGL.Image, Resources.launcher_checkbox_1));
            Raise(fullscreen, "OnMouseEnter", EventArgs.Empty);
            Assert.True(Shows(fullscreen.Image, Resources.launcher_checkbox_01));
            Raise(openGL, "OnMouseEnter", EventArgs.Empty);
            Assert.True(Shows(openGL.Image, Resources.launcher_checkbox_11));
            Raise(openGL, "OnMouseLeave", EventArgs.Empty);
            Assert.True(Shows(openGL.Image, Resources.launcher_checkbox_1));
            // The play button swaps its background the same way, to btn_1 on hover and back to
            // btn_0 on leave.
            Raise(play, "OnMouseEnter", EventArgs.Empty);
            Assert.True(Shows(play.BackgroundImage, Resources.launcher_btn_1));
            Raise(play, "OnMouseLeave", EventArgs.Empty);
            Assert.True(Shows(play.BackgroundImage, Resources.launcher_btn_0));

            form.Close();
            var config = ReadConfig();
            Assert.Equal("false", config["ogre"]["fullscreen"]);
            Assert.Equal("OpenGL Rendering Subsystem", config["ogre"]["render_system"]);
        }

        [Fact]
        public void ChoosingLanguageTranslatesEverything()
        {
            Form1 form = Start();
            // Index 1 is Deutsch, so every text must equal the DE-DE translation; linkWeb and
            // linkDemo share one key.
            Find<ComboBox>(form, "cbLanguage").SelectedIndex = 1;
            Translation tmx = new Translation();
            tmx.load(Path.Combine(Game, "scripts", "game", "language.tmx"));
            string[,] texts = {
                { "lMessageHeader", "launcher/info/header" }, { "lMessage", "launcher/info/text" },
                { "checkFullscreen", "launcher/fullscreen" }, { "checkOpenGL", "launcher/opengl" },
                { "linkWeb", "launcher/website" }, { "linkDemo", "launcher/website" },
                { "linkForceUpdate", "launcher/forceupdate" }, { "lDemoHead", "launcher/demo" },
                { "lDemoTxt", "launcher/demo/text" }, { "btnPlay", "launcher/play" }, { "lInfo", "launcher/defaultinfo" } };
            for (int i = 0; i < texts.GetLength(0); i++)
            {
                Assert.Equal(tmx.translate(texts[i, 1], "DE-DE"), Find<Control>(form, texts[i, 0]).Text);
            }
            UpdaterTranslation updater = Find<AutomaticUpdater>(form, "updater").Translation;
            foreach (FieldInfo text in typeof(UpdaterTranslation).GetFields())
            {
                // Each public UpdaterTranslation field maps to "launcher/win32updater/" plus its
                // name (Checking becomes launcher/win32updater/Checking), except UpdateNowButton,
                // which uses launcher/update.
                string key = text.Name == "UpdateNowButton" ? "launcher/update" : "launcher/win32updater/" + text.Name;
                Assert.Equal(tmx.translate(key, "DE-DE"), text.GetValue(updater));
            }

            form.Close();
            // The saved value is the language code, not its shown name.
            Assert.Equal("DE-DE", ReadConfig()["user"]["language"]);
        }

        [Fact]
        public void TranslationFallsBackToEnglishAndKeepsLauncherUnits()
        {
            string path = Path.Combine(Game, "rules.tmx");
            // Written fresh on every run: XX has an empty segment for launcher/play, and menu/quit
            // has no launcher/ prefix.
            File.WriteAllText(path, "<tmx><body>"
                + "<tu tuid='_language'><tuv xml:lang='EN-UK'><seg>English</seg></tuv><tuv xml:lang='XX'><seg>Xx</seg></tuv></tu>"
                + "<tu tuid='launcher/play'><tuv xml:lang='EN-UK'><seg>Play!</seg></tuv><tuv xml:lang='XX'><seg></seg></tuv></tu>"
                + "<tu tuid='menu/quit'><tuv xml:lang='EN-UK'><seg>Quit</seg></tuv></tu></body></tmx>");
            Translation translation = new Translation();
            translation.load(path);
            // The languages come from the _language unit, in order.
            Assert.Equal(new[] { "EN-UK", "XX" }, translation.getLanguages());
            // The empty XX segment falls back to the EN-UK text.
            Assert.Equal("Play!", translation.translate("launcher/play", "XX"));
            // Only launcher units are loaded, so menu/quit is missing even in EN-UK.
            Assert.Throws<KeyNotFoundException>(() => translation.translate("menu/quit", "EN-UK"));
        }

        [Fact]
        public void DemoBuildShowsDemoTextsInsteadOfWebsite()
        {
            File.WriteAllText(Build, "[build]\ndemo=true\n");
            Form1 form = Start();
            Label text = Find<Label>(form, "lDemoTxt");
            LinkLabel link = Find<LinkLabel>(form, "linkDemo");
            Assert.True(Find<Label>(form, "lDemoHead").Visible && text.Visible && link.Visible);
            Assert.False(Find<LinkLabel>(form, "linkWeb").Visible);
            // In a demo build, the demo link sits 20 px below the bottom of the demo text, and
            // lInfo moves and shrinks to the given bounds.
            Assert.Equal(text.Bottom + 20, link.Top);
            Assert.Equal(new Rectangle(343, 247, 239, 156), Find<Label>(form, "lInfo").Bounds);
            form.Dispose();

            // Null stands for deleting build.cfg; both that and demo=false give the normal layout,
            // with lInfo at top 47.
            foreach (string build in new[] { "[build]\ndemo=false\n", null })
            {
                if (build == null) File.Delete(Build); else File.WriteAllText(Build, build);
                form = Start();
                Assert.True(Find<LinkLabel>(form, "linkWeb").Visible);
                Assert.False(Find<Label>(form, "lDemoHead").Visible || Find<Label>(form, "lDemoTxt").Visible || Find<LinkLabel>(form, "linkDemo").Visible);
                Assert.Equal(47, Find<Label>(form, "lInfo").Top);
                form.Dispose();
            }
        }

        [Fact]
        public void NewsPanelShowsStatuses()
        {
            ServeNews(Path.Combine(Stubs, "timeline.xml"));
            Label panel = Find<Label>(Start(), "lInfo");
            // Each status appears as a dashed date line followed by its text.
            WaitFor(() => panel.Text == "\n ----------- Apr 30 2011 ----------- \nThe new update brings a second barn and faster tractors.\n"
                + "\n ----------- Apr 21 2011 ----------- \nThank you for playing! Send us your ideas for the next version.\n");
        }

        [Fact]
        public void NewsPanelKeepsDefaultTextWhenNewsFail()
        {
            // German is set so that the default text checked below is the DE-DE one.
            File.WriteAllText(Config, "[user]\nlanguage=DE-DE\n");
            string shortDate = Path.Combine(Game, "short.xml");
            File.WriteAllText(shortDate, "<statuses><status><created_at>Apr 30 2011</created_at><text>Too short</text></status></statuses>");
            // first the download is refused, then a date has fewer than six fields
            foreach (bool serve in new[] { false, true })
            {
                if (serve) ServeNews(shortDate);
                Form1 form = Start();
                // Waiting for the news worker to finish ensures the default text is checked after
                // the download failed, not before it ended.
                BackgroundWorker download = (BackgroundWorker)Field(Field(form, "twitterNews"), "backgroundWorker1");
                WaitFor(() => !download.IsBusy);
                Assert.Equal("Neuigkeiten werden geladen...", Find<Label>(form, "lInfo").Text);
                form.Dispose();
            }
        }

        [Fact]
        public void RecentCheckOffersCheckLinkThatChecksAgain()
        {
            Form1 form = Start();
            Button play = Find<Button>(form, "btnPlay");
            // This first check answers and writes the .lastcheck file, so the second start finds
            // the check recent.
            WaitFor(() => play.Enabled);
            form.Dispose();

            form = Start();
            play = Find<Button>(form, "btnPlay");
            LinkLabel check = Find<LinkLabel>(form, "linkForceUpdate");
            // After a recent check, play is enabled at once and the check link is offered instead
            // of a new check.
            Assert.True(play.Enabled && check.Visible);
            Raise(check, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(check.Links[0]));
            // Clicking the link starts a check: play is disabled and the link hidden until the
            // answer arrives.
            Assert.False(play.Enabled || check.Visible);
            WaitFor(() => play.Enabled);
        }

        [Fact]
        public void AvailableUpdateIsInstalledFromUpdateButton()
        {
            // A pending update in this folder makes the check report an update, so play turns into
            // "Update!".
            Directory.CreateDirectory(Path.Combine(Game, "update"));
            File.WriteAllText(Path.Combine(Game, "update", "patch.txt"), "newer build");
            Form1 form = Start();
            Button play = Find<Button>(form, "btnPlay");
            WaitFor(() => play.Enabled);
            Assert.Equal("Update!", play.Text);

            play.PerformClick();
            // The click closes the launcher window, disposing it, and hands over to the install
            // run.
            Assert.True(form.IsDisposed);
            // The install run copies the update's patch.txt into the game root.
            WaitFor(() => File.Exists(Path.Combine(Game, "patch.txt")));
        }

        [Fact]
        public void FailedOrCancelledCheckEnablesPlay()
        {
            string wyUpdate = Path.Combine(Win32, "wyUpdate.exe");
            // Without wyUpdate.exe, Process.Start throws inside ForceCheckForUpdate and
            // CheckingFailed is raised at once, so play is enabled without any pumping.
            File.Move(wyUpdate, wyUpdate + ".away");
            try
            {
                Assert.True(Find<Button>(Start(), "btnPlay").Enabled);
            }
            finally
            {
                // Restored in finally so that later tests still find the program.
                File.Move(wyUpdate + ".away", wyUpdate);
            }

            Form1 form = Start();
            Button play = Find<Button>(form, "btnPlay");
            Assert.False(play.Enabled);
            // Clicking the updater during a check kills the process and raises Cancelled. The
            // later exit is ignored because the process is no longer the current one.
            Raise(Find<AutomaticUpdater>(form, "updater"), "OnClick", EventArgs.Empty);
            Assert.True(play.Enabled);
            Assert.Equal("Play!", play.Text);
        }

        [Fact]
        public void PlaySavesSettingsStartsGameAndExits()
        {
            string farm = Path.Combine(Win32, "Farm.exe"), started = Path.Combine(Win32, "started.txt");
            File.Delete(started);
            File.Delete(farm);
            Form1 missing = Start();
            WaitFor(() => Find<Button>(missing, "btnPlay").Enabled);
            // Without the game a message box tells so, and is closed here.
            List<Form> shown = new List<Form>();
            // PerformClick blocks inside the modal message box's loop. This timer ticks on that
            // loop and closes every form other than the launcher.
            using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 })
            {
                close.Tick += (sender, e) =>
                {
                    shown.AddRange(Application.OpenForms.Cast<Form>().Where(f => f != missing).ToArray());
                    shown.ForEach(f => f.Close());
                };
                close.Start();
                Find<Button>(missing, "btnPlay").PerformClick();
            }
            Assert.NotEmpty(shown);
            // Even when the game is missing, the launcher ends after the message box.
            Assert.True(missing.IsDisposed);

            // The script writes its arguments and working directory to started.txt, which it
            // creates in that working directory.
            File.WriteAllText(farm, "#!/bin/sh\necho \"$* $PWD\" > started.txt\n");
            ProcessStartInfo chmod = new ProcessStartInfo("chmod", "+x \"" + farm + "\"");
            chmod.UseShellExecute = false;
            Process.Start(chmod).WaitForExit();
            Form1 form = Start();
            Button play = Find<Button>(form, "btnPlay");
            WaitFor(() => play.Enabled);
            Find<CheckBox>(form, "checkFullscreen").Checked = false;

            play.PerformClick();
            // Settings are saved before the game starts.
            Assert.Equal("false", ReadConfig()["ogre"]["fullscreen"]);
            Assert.True(form.IsDisposed);
            // "game " + Win32 shows that the game got the argument game and ran with Win32 as its
            // working directory.
            WaitFor(() => File.Exists(started) && File.ReadAllText(started) == "game " + Win32 + "\n");
        }
    }
}
