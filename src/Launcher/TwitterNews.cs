/*
 * Fetches recent posts from a remote XML timeline on a background worker, formats them into one
 * text block and notifies a caller-supplied callback when done. check resets state and starts the
 * worker; DoWork downloads the XML and hands it to parseTweets, which builds text and sets error
 * on any failure; the completion handler reads error to decide whether to call the listener. Text
 * is meant to be read from that callback.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Net;

namespace Launcher
{
    public class TwitterNews
    {
        /// <summary>
        /// Set on the worker thread and read by the completion handler.
        /// </summary>
        private bool error = false;
        private string text;
        public delegate void TwitterNewsReady();
        private TwitterNewsReady readyListener = null;
        private BackgroundWorker backgroundWorker1;

        public TwitterNews()
        {
            text = "";
            error = false;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
        }


        public void check(TwitterNewsReady tnr)
        {
            readyListener = tnr;
            error = false;
            text = "";
            // RunWorkerAsync throws InvalidOperationException if an earlier check is still
            // running.
            backgroundWorker1.RunWorkerAsync();
        }

        private void parseTweets(string stream)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(stream);
                XmlNodeList textNodes = xml.DocumentElement.GetElementsByTagName("text");
                XmlNodeList created_ats = xml.DocumentElement.GetElementsByTagName("created_at");
                // Text and created_at nodes are paired by index; if there are fewer created_at
                // nodes the indexing throws, setting error and leaving text partly built.
                for (int i = 0; i < textNodes.Count; i++)
                {
                    //Sat Apr 30 15:46:17 +0000 2011

                    string created_at = created_ats[i].InnerText;
                    string[] created_at_array = created_at.Split(' ');

                    // The header uses tokens 1, 2 and 5 of the space-split timestamp, which are
                    // the month, day and year in the format shown above.
                    text = text + "\n ----------- " + created_at_array[1] + " " + created_at_array[2] + " " + created_at_array[5] + " ----------- \n";

                    text = text + textNodes[i].InnerText + "\n";

                }
            }
            catch
            {
                error = true;
            }
            
        }

        public string Text
        {
            get { return this.text; }
        }
        
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string result = "";

                using (WebClient client = new WebClient())
                {
                    result = client.DownloadString("http://api.twitter.com/1/statuses/user_timeline.xml?user_id=128253259&trim_user=true&count=5");
                }
                
                parseTweets(result);
            }
            catch
            {
                // A download or parse failure is swallowed here, and the only trace left is the
                // error flag.
                error = true;
            }         
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When error is set the listener is never called, so the caller gets no notification
            // at all.
            if (!error)
            {
                this.readyListener();
            }
        }
    }
}
