using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF.BeltavikUsers
{
    /// <summary>
    /// Loads the user task preferences from BeltavikUserProfiles.xml, in the folder of the CDR
    /// settings file, and saves them there. Until that file is first saved, the preferences come
    /// from the defaults built into this assembly. The file holds each user with its preferences,
    /// and the user and task last selected:
    /// &lt;UserProfiles LastUser="Default" LastTask="General"&gt;
    ///   &lt;User Name="Default" IsDefault="true"&gt;
    ///     &lt;Preference Task="General" Map="General" Sharpen="0.5" /&gt;
    ///   &lt;/User&gt;
    /// &lt;/UserProfiles&gt;
    /// </summary>
    public class BeltavikUserRepository
    {
        private const string DefaultProfilesResource =
            "ZoomControlWPF.BeltavikUsers.DefaultUserProfiles.xml";

        private ObservableCollection<UserTaskPreference> m_Preferences =
            new ObservableCollection<UserTaskPreference>();
        private BeltavikUserProfiles m_UserProfiles;
        private User m_LastUser;
        private Task m_LastTask;

        public BeltavikUserRepository()
        {
            XElement root;
            if (File.Exists(FilePath))
            {
                root = XElement.Load(FilePath);
            }
            else
            {
                using (Stream stream =
                    typeof(BeltavikUserRepository).Assembly.GetManifestResourceStream(DefaultProfilesResource))
                {
                    root = XElement.Load(stream);
                }
            }

            // One object per task name, so every preference of a task shares it, as each user's
            // preferences share their user.
            Dictionary<string, Task> tasks = new Dictionary<string, Task>();
            foreach (XElement xUser in root.Elements("User"))
            {
                User user = new User((string)xUser.Attribute("Name"),
                    (bool?)xUser.Attribute("IsDefault") ?? false);
                foreach (XElement xPref in xUser.Elements("Preference"))
                {
                    string taskName = (string)xPref.Attribute("Task");
                    Task task;
                    if (!tasks.TryGetValue(taskName, out task))
                    {
                        tasks[taskName] = task = new Task(taskName);
                    }
                    m_Preferences.Add(new UserTaskPreference(user, task, (string)xPref.Attribute("Map"),
                        (double)xPref.Attribute("Sharpen")));
                }
            }

            m_UserProfiles = new BeltavikUserProfiles(m_Preferences);
            // The last selection comes back as the current one; a name no longer listed selects nothing.
            m_UserProfiles.CurrentUser = new User((string)root.Attribute("LastUser"));
            m_UserProfiles.CurrentTask = new Task((string)root.Attribute("LastTask"));
            m_LastUser = m_UserProfiles.CurrentUser;
            m_LastTask = m_UserProfiles.CurrentTask;
        }

        /// <summary>
        /// The file sits beside the CDR settings file.
        /// </summary>
        private static string FilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(CDRXMLFile.GetCDRSettingsFilePath()),
                    "BeltavikUserProfiles.xml");
            }
        }

        /// <summary>
        /// The same object on every read, over the list that SaveUserProfiles writes.
        /// </summary>
        public BeltavikUserProfiles UserProfiles
        {
            get { return m_UserProfiles; }
        }

        /// <summary>
        /// The user selected when the profiles were last let go; kept in the file at once.
        /// </summary>
        public User LastUser
        {
            get { return m_LastUser; }
            set
            {
                if (m_LastUser != value)
                {
                    m_LastUser = value;
                    SaveUserProfiles();
                }
            }
        }

        public Task LastTask
        {
            get { return m_LastTask; }
            set
            {
                if (m_LastTask != value)
                {
                    m_LastTask = value;
                    SaveUserProfiles();
                }
            }
        }

        /// <summary>
        /// Writes all preferences and the last user and task to the file.
        /// </summary>
        /// <returns>True if the file was written, false otherwise</returns>
        public bool SaveUserProfiles()
        {
            try
            {
                XElement root = new XElement("UserProfiles",
                    m_LastUser == null ? null : new XAttribute("LastUser", m_LastUser.Name),
                    m_LastTask == null ? null : new XAttribute("LastTask", m_LastTask.Name));
                foreach (User user in m_UserProfiles.Users)
                {
                    root.Add(new XElement("User",
                        new XAttribute("Name", user.Name),
                        new XAttribute("IsDefault", user.IsDefault),
                        from UserTaskPreference preference in m_Preferences
                        where preference.User == user
                        select new XElement("Preference",
                            new XAttribute("Task", preference.Task.Name),
                            preference.Map == null ? null : new XAttribute("Map", preference.Map),
                            new XAttribute("Sharpen", preference.Sharpen))));
                }

                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                root.Save(FilePath);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
