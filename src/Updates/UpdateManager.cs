/*
 * Checks a web endpoint for a newer release of an application on a background thread.
 * CheckForNewVersion starts a thread running CheckForLatestVersion. That method fetches an XML
 * document through GetXmlReader and fills LatestVersion, UpdateURL and Installer from the Version,
 * URL and Installer elements. It then raises UpdateCheckComplete with whether CurrentVersion is
 * older. Any failure ends the check silently with no event, and the properties may be left partly
 * set.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Threading;
using System.Reflection;

namespace Hyperion.Updates
{
    public class UpdateManager
    {
		/// <summary>
		/// Raised on the worker thread, not on the thread that called CheckForNewVersion.
		/// </summary>
		public event UpdateCheckCompleteEventHandler UpdateCheckComplete;

        private string m_applicationId;
        private Version m_currentVersion;

        /// <summary>
        /// Null until a check reads a Version element.
        /// </summary>
        private Version m_latestVersion;
        private string m_updateURL;
        private string m_installer;

        /// <summary>
        /// Each call creates a new thread and replaces this reference; earlier threads keep
        /// running.
        /// </summary>
        private Thread m_checker;

        public Version CurrentVersion
        {
            get { return m_currentVersion; }
        }
        public Version LatestVersion
        {
            get { return m_latestVersion; }
        }
        public string UpdateURL
        {
            get { return m_updateURL; }
        }
        public string Installer
        {
            get { return m_installer; }
        }

        public UpdateManager(string applicationId, Version currentVersion)
        {
            m_applicationId = applicationId;
            m_currentVersion = currentVersion;
        }
        /// <summary>
        /// Returns at once; results arrive only through UpdateCheckComplete.
        /// </summary>
        public void CheckForNewVersion()
        {
            m_checker = new Thread(new ThreadStart(CheckForLatestVersion));
            m_checker.Start();
        }
        #region CheckForLatestVersion()
        private void CheckForLatestVersion()
        {
            try
            {
                // The id is trimmed and lower-cased for the URL path, but the root element check
                // below uses it unchanged and case-sensitively.
                string updateUrl = "http://updates.sample-vendor.example/" + m_applicationId.Trim().ToLower() + "/";
                XmlTextReader xmlReader = GetXmlReader(updateUrl);
                xmlReader.MoveToContent();
                string lastInfo = "";

                // When the root name differs from m_applicationId, parsing is skipped, yet the
                // event still fires and compares against whatever m_latestVersion already holds.
                if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == m_applicationId))
                {
                    while (xmlReader.Read())
                    {
                        // Each start tag records its name so the next text node is assigned by it;
                        // nesting is not tracked, so text under any element of these names counts,
                        // and a later one overwrites an earlier one.
                        if (xmlReader.NodeType == XmlNodeType.Element) lastInfo = xmlReader.Name;
                        else
                        {
                            if ((xmlReader.NodeType == XmlNodeType.Text) && (xmlReader.HasValue))
                            {
                                switch (lastInfo)
                                {
                                    case "Version":
                                        // Version needs two to four numeric parts such as 2.1.0; a
                                        // malformed value throws FormatException, which the outer
                                        // catch swallows.
                                        m_latestVersion = new Version(xmlReader.Value);
                                        break;
                                    case "URL":
                                        m_updateURL = xmlReader.Value.Trim();
                                        break;
                                    case "Installer":
                                        m_installer = xmlReader.Value.Trim();
                                        break;
                                }
                            }
                        }
                    }
                }
                xmlReader.Close();
                // Current 1.2 against latest 1.3 gives -1, so true, and equal versions give false;
                // if no Version was read, CompareTo(null) returns 1 and the result is false.
                UpdateCheckComplete(this, new UpdateCheckCompletedEventArgs((m_currentVersion.CompareTo(m_latestVersion) < 0)));
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads the whole response into memory and disposes it before returning, so the reader
        /// works on a string and holds no connection.
        /// </summary>
        private XmlTextReader GetXmlReader(string urlString)
        {
            HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create(urlString);
            // The user agent reports the application id, this assembly's version, the thread
            // culture name, the OS version string and the CLR version.
            myWebRequest.UserAgent = "Hyperion " + m_applicationId + " (" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "; " + Thread.CurrentThread.CurrentCulture.Name + "; " + Environment.OSVersion.VersionString + "; .NET CLR " + Environment.Version.ToString() + ")";
            // Timeout is in milliseconds, so the request waits at most 10 seconds.
            myWebRequest.Timeout = 10000;
            HttpWebResponse myWebResponse = (HttpWebResponse)myWebRequest.GetResponse();
            StringReader sr;
            using (myWebResponse)
            {
                StreamReader sReader = new StreamReader(myWebResponse.GetResponseStream());
                sr = new StringReader(sReader.ReadToEnd());
            }
            XmlTextReader xmlReader = new XmlTextReader(sr);
            // With no resolver and DTDs prohibited, a document containing a DTD fails to parse and
            // no external entities are fetched.
            xmlReader.XmlResolver = null;
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            return xmlReader;
        }
        #endregion
    }
}
