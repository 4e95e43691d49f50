/*
 * Prepares and shows a launcher window that reads and writes an INI config file, lists the
 * languages from a translation file, shows news or demo information, and checks for updates before
 * the game can be started. Load runs in a fixed order: it finds the directories, loads the config,
 * applies the demo layout, starts the news check, builds the language list, and then either forces
 * an update check or enables Play at once. The updater's result events set shouldInstall, enable
 * Play and re-apply the texts. Play then either installs the update or starts the game and exits.
 * Checkbox and language changes write into the shared config object, which is saved only when
 * configModified is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using wyDay.Controls; // wyUpdate components
using System.Diagnostics;
using IniParser;
using IniData = IniParser.Model.IniData;
using System.IO;


namespace Launcher
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// installDir is the folder of the running executable, and it also becomes the process
        /// working directory; userDir holds appconfig.cfg, whose full path is configFile.
        /// </summary>
        private string userDir, installDir, configFile;
        /// <summary>
        /// Default language code, used until the config's user/language key or the combo box
        /// replaces it.
        /// </summary>
        private string langCode = "EN-UK";
        private bool fullscreen = true;
        /// <summary>
        /// True only after the updater reports an available or ready update; it makes Play install
        /// instead of launch and switches the button text.
        /// </summary>
        private bool shouldInstall; // after update check
        private bool opengl; // OpenGL renderer
        private bool isDemo; // check for demo build.cfg
        /// <summary>
        /// Set whenever config is changed in memory; btnPlay_Click and a user-initiated close save
        /// the file only when this is true.
        /// </summary>
        private bool configModified;
        /// <summary>
        /// The single parsed config that getConfigSettings loads and the checkbox and language
        /// handlers edit; saveConfig writes it back whole.
        /// </summary>
        private IniData config; // config file settings

        private TwitterNews twitterNews; // twitter news
        private Translation translation;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Order matters: getConfigSettings needs configFile from getDirectories, and
            // checkForDemo needs installDir.
            getDirectories();
            getConfigSettings();
            checkForDemo();

            // check twitter news
            twitterNews = new TwitterNews();
            // twitterNews must exist before setTranslations, because selecting a language there
            // runs changeLanguage, which reads twitterNews.Text.
            twitterNews.check(new TwitterNews.TwitterNewsReady(twitterNewsReady));
            
            // bg image limit form style
            Size limitBg = Properties.Resources.launcher_bg.Size;
            // The window is pinned only to a background larger than 500x350. For example, a
            // 600x430 image sets that client size and fixes min and max to the resulting outer
            // size, so the window cannot be resized; a smaller image leaves the designer size of
            // 599x426.
            if (limitBg.Width > 500 && limitBg.Height > 350)
            {
                this.ClientSize = limitBg;
                this.MaximumSize = this.Size;
                this.MinimumSize = this.Size;
            }

            setTranslations();

            // check updates
            updater.wyUpdateLocation = installDir + "\\wyUpdate.exe";
            // The base directory passed to the updater is two levels above installDir. For
            // example, an install folder of Root\a\b gives Root.
            updater.wyUpdateCommandline = "-basedir:\"" + Path.GetFullPath(Path.Combine(installDir, "..", "..")) + "\"";
            
            // A check is forced when the last one is at least 12 hours old. For example, a check
            // 13 hours ago starts a new one and leaves Play disabled until an updater event fires;
            // a check 2 hours ago enables Play immediately.
            if (updater.LastCheckDate <= DateTime.Now.AddHours(-12))
            {
                linkForceUpdate.Visible = false;
                updater.ForceCheckForUpdate();
            }
            else
            {
                shouldInstall = false;
                btnPlay.Enabled = true;
                linkForceUpdate.Visible = true;
            }

        }

        private void Form1_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only a close by the user saves here; the Application.Exit call in btnPlay_Click has
            // a different close reason, which is why that method saves first.
            if (e.CloseReason == CloseReason.UserClosing && configModified)
            {
                saveConfig();
            }
        }

        private void getDirectories()
        {
            //exe root directory
            installDir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            Environment.CurrentDirectory = installDir;

            //create application's userdir (user directory)
            if (System.IO.Directory.Exists("..\\..\\user"))
            {
                // development user folder
                userDir = Path.GetFullPath(Path.Combine(installDir, "..", "..", "user"));
            }
            else
            {
                // shared application data folder
                userDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Family Farm";

                // CreateDirectory is only reached for the shared application data path; the
                // development user folder already exists by the test above.
                if (!System.IO.Directory.Exists(userDir))
                {
                    System.IO.Directory.CreateDirectory(userDir);
                }

            }

            // create config file
            configFile = userDir + "\\appconfig.cfg";

            if (!File.Exists(configFile))
            {
                // Creates an empty file so the parser always has a file to load; Close releases
                // the handle that File.Create returns.
                System.IO.File.Create(configFile).Close();
            }
            
        }

        private void getConfigSettings()
        {
            // parse config file
            FileIniDataParser parser = new FileIniDataParser();
            config = parser.LoadFile(configFile);
            configModified = false;

            // Both sections are added if absent so the key lookups below can index config["ogre"]
            // and config["user"] directly.
            if (!config.Sections.ContainsSection("ogre"))
            {
                config.Sections.AddSection("ogre");
            }
            if (!config.Sections.ContainsSection("user"))
            {
                config.Sections.AddSection("user");
            }

            // language
            if (config["user"].ContainsKey("language"))
            {
                langCode = config["user"]["language"];
            }
            else
            {
                config["user"].AddKey("language", "EN-UK");
                configModified = true;
            }

            // fullscreen
            if (config["ogre"].ContainsKey("fullscreen"))
            {
                // Boolean.Parse accepts only true or false text, case-insensitively, which matches
                // the lowercase values written by checkFullscreen_CheckedChanged.
                fullscreen = Boolean.Parse(config["ogre"]["fullscreen"]);
            }
            else
            {
                config["ogre"].AddKey("fullscreen", "true");
                configModified = true;
            }

            // OpenGL
            if (config["ogre"].ContainsKey("render_system"))
            {
                // Any render_system value containing the OpenGL subsystem name turns opengl on;
                // anything else, including the Direct3D9 default, leaves it off.
                opengl = config["ogre"]["render_system"].Contains("OpenGL Rendering Subsystem");
            }
            else
            {
                config["ogre"].AddKey("render_system", "Direct3D9 Rendering Subsystem");
                configModified = true;
            }

            // sync state with form inputs
            checkFullscreen.Checked = fullscreen;
            // Setting Checked to a value different from the current one raises CheckedChanged.
            // That handler rewrites the key, sets configModified and swaps the checkbox image, so
            // a true fullscreen or opengl value marks the config as modified even when it was read
            // unchanged.
            checkOpenGL.Checked = opengl;
        }

        private void checkForDemo()
        {

            FileIniDataParser parser = new FileIniDataParser();
            string buildPath = installDir + "\\build.cfg";

            // With no build.cfg, or with no demo key in its build section, the demo layout is off.
            if (File.Exists(buildPath))
            {
                IniData buildSettings = parser.LoadFile(buildPath);
                
                if ( buildSettings["build"].ContainsKey("demo") )
                {
                    isDemo = Boolean.Parse(buildSettings["build"]["demo"]);
                }
            }
            else
            {
                isDemo = false;
            }

            if (isDemo )
            {
                lDemoHead.Visible = true;
                lDemoTxt.Visible = true;
                linkDemo.Visible = true;
                // In demo mode the news label is moved 200 pixels down and made 200 pixels shorter
                // to make room for the demo texts. With the designer values, Y 47 and height 356
                // become Y 247 and height 156.
                Point newLoc = lInfo.Location;
                newLoc.Y += 200;
                Size newSize = lInfo.Size;
                newSize.Height -= 200;
                lInfo.Size = newSize;
                lInfo.Location = newLoc;
                // linkWeb is hidden because it sits at the same spot as lDemoHead.
                linkWeb.Visible = false;
            }
            else
            {
                lDemoHead.Visible = false;
                lDemoTxt.Visible = false;
                linkDemo.Visible = false;
                linkWeb.Visible = true;
            }
            Console.Write("ok");
        }

        private void setTranslations()
        {
            translation = new Translation();

            // The translation file is read from two levels above installDir, under scripts\\game.
            translation.load( Path.GetFullPath(Path.Combine(installDir, "..", "..", "scripts", "game", "language.tmx")));

            // set languages
            Dictionary<string, string>.KeyCollection languages = translation.getLanguages();
            // Each language code becomes an item whose display text is that language's own
            // "_language" translation.
            foreach (string code in languages) {
                cbLanguage.Items.Add(new LanguageItem(code, translation.translate("_language", code)));
            }

            foreach (LanguageItem item in cbLanguage.Items)
            {
                if (item.code == langCode)
                {
                    // Selecting the item raises SelectedIndexChanged, which stores the code, marks
                    // the config as modified and applies all texts through changeLanguage. If no
                    // code matches langCode, nothing is selected and the designer texts stay.
                    cbLanguage.SelectedItem = item;
                    break;
                }
            }
        }

        private void alignDemoLink()
        {
            Point loc1 = lDemoTxt.Location;
            // lDemoTxt auto-sizes to the translated text, so the link is placed 20 pixels below
            // its bottom. For example, Y 85 and height 100 put the link at Y 205.
            loc1.Y = loc1.Y + lDemoTxt.Size.Height + 20;
            linkDemo.Location = loc1;
        }

        // called back from twitterNews class
        public void twitterNewsReady()
        {
            lInfo.Text = twitterNews.Text;
        }

        private void saveConfig()
        {
            FileIniDataParser parser = new FileIniDataParser();
            parser.SaveFile(configFile, config);
        }

        private void changeLanguage()
        {
            // don't continue if translation isn't prepared
            if (translation == null) {
                // The guard covers calls made before setTranslations has created the translation.
                return;
            }

            // labels
            lMessageHeader.Text = translation.translate("launcher/info/header", langCode);
            lMessage.Text = translation.translate("launcher/info/text", langCode);
            checkFullscreen.Text = translation.translate("launcher/fullscreen", langCode);
            checkOpenGL.Text = translation.translate("launcher/opengl", langCode);
            linkWeb.Text = translation.translate("launcher/website", langCode);
            linkDemo.Text = translation.translate("launcher/website", langCode);
            linkForceUpdate.Text = translation.translate("launcher/forceupdate", langCode);
            lDemoHead.Text = translation.translate("launcher/demo", langCode);
            lDemoTxt.Text = translation.translate("launcher/demo/text", langCode);

            // The Play button shows the update label while an install is pending, and the play
            // label otherwise.
            if (shouldInstall)
            {
                btnPlay.Text = translation.translate("launcher/update", langCode);
            }
            else
            {
                btnPlay.Text = translation.translate("launcher/play", langCode);
            }

            // The default info text is used only while no news text has arrived; otherwise the
            // news stays in lInfo.
            if (twitterNews.Text == "")
            {
                lInfo.Text = translation.translate("launcher/defaultinfo", langCode);
            }

            // updater
            updater.Translation.AlreadyUpToDate = translation.translate("launcher/win32updater/AlreadyUpToDate", langCode);
            updater.Translation.Checking = translation.translate("launcher/win32updater/Checking", langCode);
            updater.Translation.InstallOnNextStart = translation.translate("launcher/win32updater/InstallOnNextStart", langCode);
            updater.Translation.UpdateAvailable = translation.translate("launcher/win32updater/UpdateAvailable", langCode);
            updater.Translation.UpdateFailed = translation.translate("launcher/win32updater/UpdateFailed", langCode);
            updater.Translation.ViewChangesMenu = translation.translate("launcher/win32updater/ViewChangesMenu", langCode);
            updater.Translation.StopDownloading = translation.translate("launcher/win32updater/StopDownloading", langCode);
            updater.Translation.StopExtracting = translation.translate("launcher/win32updater/StopExtracting", langCode);
            updater.Translation.StopChecking= translation.translate("launcher/win32updater/StopChecking", langCode);
            updater.Translation.HideMenu= translation.translate("launcher/win32updater/HideMenu", langCode);
            updater.Translation.Downloading = translation.translate("launcher/win32updater/Downloading", langCode);
            updater.Translation.UpdateNowButton = translation.translate("launcher/update", langCode);
            updater.Translation.FailedToCheck = translation.translate("launcher/win32updater/FailedToCheck", langCode);
            updater.Translation.FailedToDownload = translation.translate("launcher/win32updater/FailedToDownload", langCode);
            updater.Translation.FailedToExtract = translation.translate("launcher/win32updater/FailedToExtract", langCode);
            updater.Translation.Extracting = translation.translate("launcher/win32updater/Extracting", langCode);
            updater.Translation.SuccessfullyUpdated = translation.translate("launcher/win32updater/SuccessfullyUpdated", langCode);

            // This runs last because lDemoTxt's height is only known after its translated text is
            // set.
            alignDemoLink();

        }
 

        /// <summary>
        /// Also wired to UpdateSuccessful. Each updater handler calls changeLanguage so the Play
        /// text matches the new shouldInstall.
        /// </summary>
        private void updater_UpToDate(object sender, wyDay.Controls.SuccessArgs e)
        {
            // Update announces success, the game can be played.
            shouldInstall = false;
            btnPlay.Enabled = true;
            changeLanguage();
        }

        /// <summary>
        /// Wired to both UpdateAvailable and ReadyToBeInstalled.
        /// </summary>
        private void updater_UpdateAvailable(object sender, System.EventArgs e)
        {
            // Informs the game should be updated
            shouldInstall = true;
            btnPlay.Enabled = true;
            changeLanguage();
        }

        /// <summary>
        /// Also wired to DownloadingOrExtractingFailed.
        /// </summary>
        private void updater_CheckingFailed(object sender, wyDay.Controls.FailArgs e)
        {
            // Failed to check for updates, the game can be launched anyways
            shouldInstall = false;
            btnPlay.Enabled = true;
            changeLanguage();
        }

        private void updater_Cancelled(object sender, System.EventArgs e)
        {
            // User cancels check/download of update, so can the user play the game.
            shouldInstall = false;
            btnPlay.Enabled = true;
            changeLanguage();
        }


        private void btnPlay_Click(object sender, System.EventArgs e)
        {

            // save config if it was changed
            if (configModified)
            {
                // Saving comes first so the settings are stored whether the click installs or
                // launches, because the launch path exits through Application.Exit, which does not
                // save in Form1_FormClosing.
                saveConfig();
            }

            // when button is set to install
            if (shouldInstall) {
                // The install branch returns without exiting, and the button stays disabled so it
                // cannot be pressed twice.
                btnPlay.Enabled = false;
                updater.InstallNow();
                return;
            }

            // Start Farm.exe
            System.Diagnostics.Process game = new System.Diagnostics.Process();
            // The relative name is resolved against the working directory, which getDirectories
            // set to installDir.
            game.StartInfo.FileName = "Farm.exe";
            game.StartInfo.Arguments = "game";
            game.StartInfo.WorkingDirectory = System.Environment.CurrentDirectory;
            game.StartInfo.UseShellExecute = false;
            game.StartInfo.CreateNoWindow = false;
            game.StartInfo.RedirectStandardOutput = false;
            game.StartInfo.RedirectStandardError = false;

            bool gameStarted;
            try
            {
                gameStarted = game.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Thrown when Farm.exe is missing or can't be run.
                gameStarted = false;
            }
            if (!gameStarted)
            {
                System.Windows.Forms.MessageBox.Show("Failed to locate or execute Farm.exe!");
            }
            // The launcher exits whether or not the game started; on failure it shows the message
            // box first.
            System.Windows.Forms.Application.Exit();
        }

        private void btnPlay_MouseEnter(object sender, System.EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.launcher_btn_1;
        }

        private void btnPlay_MouseLeave(object sender, System.EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.launcher_btn_0;
        }

        private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process webLink = new System.Diagnostics.Process();
            webLink.StartInfo.FileName = "http://www.producthome.example";
            webLink.Start();
        }

        private void linkDemo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process webLink = new System.Diagnostics.Process();
            string path = translation.translate("menu/demolink", langCode);
            // The link is built from a translated path, with its source query changed from game to
            // launcher.
            webLink.StartInfo.FileName = "http://www.producthome.example/" + path.Replace("?src=game", "?src=launcher");
            webLink.Start();
        }

        private void linkForceUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Play stays disabled until one of the updater handlers re-enables it.
            btnPlay.Enabled = false;
            linkForceUpdate.Visible = false;
            updater.ForceCheckForUpdate();
        }

        private void checkbox_MouseEnter(object sender, System.EventArgs e)
        {
            // The mouse-over images are variants of the checked and unchecked images that
            // checkbox_MouseLeave and the CheckedChanged handlers restore.
            if (((CheckBox)sender).Checked)
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_11;
            }
            else
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_01;
            }
        }

        private void checkbox_MouseLeave(object sender, System.EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_1;
            }
            else
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_0;
            }
        }

        private void checkFullscreen_CheckedChanged(object sender, System.EventArgs e)
        {
            fullscreen = ((CheckBox)sender).Checked;
            // Lowercase "true" or "false" is written, which getConfigSettings reads back with
            // Boolean.Parse.
            config["ogre"]["fullscreen"] = fullscreen.ToString().ToLower();
            configModified = true;

            if (((CheckBox)sender).Checked)
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_1;
            }
            else
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_0;
            }
        }

        private void checkOpenGL_CheckedChanged(object sender, System.EventArgs e)
        {
            opengl = ((CheckBox)sender).Checked;
            // The same subsystem names that getConfigSettings tests and writes as the default are
            // used here.
            config["ogre"]["render_system"] = opengl ? "OpenGL Rendering Subsystem" : "Direct3D9 Rendering Subsystem";
            configModified = true;
            
            if (((CheckBox)sender).Checked)
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_1;
            }
            else
            {
                ((CheckBox)sender).Image = Properties.Resources.launcher_checkbox_0;
            }
        }

        private void cbLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changes the language code, the config key and every text together; configModified
            // ensures the new language is saved.
            langCode = ((LanguageItem)((ComboBox)sender).SelectedItem).code;
            config["user"]["language"] = langCode;
            configModified = true;
            
            changeLanguage();
        }

    }
}
