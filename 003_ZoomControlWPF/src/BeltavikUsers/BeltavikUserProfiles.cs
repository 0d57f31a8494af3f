/*
 * Keeps per-user task settings (a map string and a sharpen value) as a flat list of user/task
 * preference records, and derives the user and task lists from that list on every read instead of
 * storing them. Adding or deleting preferences raises notifications for Users, Tasks and
 * Preferences so that bound views refresh. Changes on subscribed User and Task objects are relayed
 * as Users/Tasks and CurrentUser/CurrentTask notifications. New users copy the default user's
 * settings for each task, and the default user cannot be deleted. The current user and task select
 * the record that CurrentPreference returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace ZoomControlWPF.BeltavikUsers
{
    public class BeltavikUserProfiles : INotifyPropertyChanged
    {
        private User m_CurrentUser;
        private Task m_CurrentTask;
        /// <summary>
        /// The only stored data; Users, Tasks and CurrentPreference are all computed from it.
        /// </summary>
        private ObservableCollection<UserTaskPreference> m_Preferences;

        public BeltavikUserProfiles()
        {
            m_Preferences = new ObservableCollection<UserTaskPreference>();
        }

        public BeltavikUserProfiles(ObservableCollection<UserTaskPreference> preferences)
        {
            m_Preferences = preferences;
            // Only users and tasks present in the list at construction are subscribed here, while
            // the parameterless constructor subscribes none.
            foreach (User user in Users)
                user.PropertyChanged += new PropertyChangedEventHandler(User_PropertyChanged);
            foreach (Task task in Tasks)
                task.PropertyChanged += new PropertyChangedEventHandler(Task_PropertyChanged);
        }

        ~BeltavikUserProfiles()
        {
            // Unsubscribes from the users and tasks derived from the list at finalization time.
            foreach (User user in Users)
                user.PropertyChanged -= User_PropertyChanged;
            foreach (Task task in Tasks)
                task.PropertyChanged -= Task_PropertyChanged;
        }

        void User_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on a subscribed user is reported as a change to Users, which
            // makes lists bound to the users refresh.
            OnPropertyChanged("Users");

            User curUser = sender as User;
            if (curUser != null && curUser == this.CurrentUser)
                OnPropertyChanged("CurrentUser");
        }

        void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Tasks");

            Task curTask = sender as Task;
            if (curTask != null && curTask == this.CurrentTask)
                OnPropertyChanged("CurrentTask");
        }

        public User CurrentUser
        {
            get { return m_CurrentUser; }
            set
            {
                // Values not found in Users, including null unless some preference has a null
                // user, are ignored, so the selection keeps its previous value.
                if (m_CurrentUser != value && Users.Contains(value))
                {
                    // Make sure the value is a reference to the object in the collection, not just an equal object.
                    m_CurrentUser = Users.Where(u => u == value).First();
                    OnPropertyChanged("CurrentUser");
                }
            }
        }

        public Task CurrentTask
        {
            get { return m_CurrentTask; }
            set
            {
                if (m_CurrentTask != value && Tasks.Contains(value))
                {
                    // Make sure the value is a reference to the object in the collection, not just an equal object.
                    m_CurrentTask = Tasks.Where(t => t == value).First();
                    OnPropertyChanged("CurrentTask");
                }
            }
        }
        public ReadOnlyCollection<User> Users
        {
            // Builds a new list on each read, so a user without any preference record never
            // appears here.
            get { return GetUserList(m_Preferences).AsReadOnly(); }
        }

        private List<User> GetUserList(ObservableCollection<UserTaskPreference> preferences)
        {
            try
            {
                // Distinct removes the repeats that occur because each user has one record per
                // task. Any exception yields an empty list.
                return preferences.Select(p => p.User).Distinct().ToList();
            }
            catch (Exception)
            {
            }

            return new List<User>();
        }

        public User DefaultUser
        {
            // Returns null when no user is marked default, which makes AddUser fail.
            get { return Users.Where(u => u.IsDefault).FirstOrDefault(); }
        }

        /// <summary>
        /// Add a new user to preferences list. Copies the task-map settings of the default user.
        /// </summary>
        /// <param name="newUser">The new user to add</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool AddUser(User newUser)
        {
            User defaultUser = DefaultUser;
            if (defaultUser == null)
                return false;

            // Only tasks for which the default user has a record are copied. If Tasks is empty,
            // the new user gets no records and still counts as added.
            foreach (Task task in Tasks)
            {
                UserTaskPreference defaultPref = FindPreference(defaultUser, task);
                if (defaultPref != null)
                    AddPreference(new UserTaskPreference(newUser, task, defaultPref.Map, defaultPref.Sharpen));
            }
            newUser.PropertyChanged += new PropertyChangedEventHandler(User_PropertyChanged);

            return true;
        }

        /// <summary>
        /// Delete the user and all associated preferences from the list. The default user is kept,
        /// since AddUser copies its preferences.
        /// </summary>
        /// <param name="curUser">The user to delete</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool DeleteUser(User curUser)
        {
            if (curUser.IsDefault)
                return false;

            // Removing every record for the user also removes the user from Users. The method
            // returns true even if the user had no records.
            foreach (Task task in Tasks)
            {
                UserTaskPreference preference = FindPreference(curUser, task);
                if (preference != null)
                    DeletePreference(preference);
            }
            curUser.PropertyChanged -= User_PropertyChanged;

            return true;
        }

        public ReadOnlyCollection<Task> Tasks
        {
            get { return GetTaskList(m_Preferences).AsReadOnly(); }
        }

        private List<Task> GetTaskList(ObservableCollection<UserTaskPreference> preferences)
        {
            try
            {
                // Tasks are derived the same way as users, with exceptions also producing an empty
                // list.
                return preferences.Select(p => p.Task).Distinct().ToList();
            }
            catch (Exception)
            {
            }

            return new List<Task>();
        }

        public ReadOnlyObservableCollection<UserTaskPreference> Preferences
        {
            // A new read-only wrapper on each read, which still reflects later changes to the
            // underlying collection.
            get { return new ReadOnlyObservableCollection<UserTaskPreference>(m_Preferences); }
        }

        public UserTaskPreference FindPreference(User user, Task task)
        {
            UserTaskPreference preference = null;
            try
            {
                // Matches on the user/task pair and returns null when there is no match or when
                // the query throws.
                preference = (from UserTaskPreference p in Preferences
                              where p.User == user && p.Task == task
                              select p).FirstOrDefault();
            }
            catch (Exception)
            {
            }

            return preference;
        }

        public bool AddPreference(UserTaskPreference newPref)
        {
            // At most one record per user/task pair is kept, so a duplicate pair is rejected with
            // false.
            UserTaskPreference storedPref = FindPreference(newPref.User, newPref.Task);
            if (storedPref == null)
            {
                // Counts are taken before the add so that Users and Tasks are announced only when
                // a new distinct entry appears. For example, with records (A,T1) and (A,T2),
                // adding (B,T1) raises the user count from 1 to 2 but leaves the task count at 2,
                // so only Users and Preferences are raised.
                var saveUserCount = GetUserList(m_Preferences).Count;
                var saveTaskCount = GetTaskList(m_Preferences).Count;

                m_Preferences.Add(newPref);

                if (saveUserCount != GetUserList(m_Preferences).Count)
                    OnPropertyChanged("Users");
                if (saveTaskCount != GetTaskList(m_Preferences).Count)
                    OnPropertyChanged("Tasks");
                OnPropertyChanged("Preferences");
                return true;
            }

            return false;
        }

        public bool DeletePreference(UserTaskPreference existingPref)
        {
            UserTaskPreference storedPref = FindPreference(existingPref.User, existingPref.Task);
            if (storedPref != null)
            {
                // Remove compares by reference because UserTaskPreference does not override
                // Equals. An equal-pair record that is a different instance is therefore not
                // removed, and the method returns false.
                if (m_Preferences.Remove(existingPref))
                {
                    // Users or Tasks is raised only when the removed record was the last one for
                    // that user or task.
                    if (!GetUserList(m_Preferences).Contains(existingPref.User))
                        OnPropertyChanged("Users");
                    if (!GetTaskList(m_Preferences).Contains(existingPref.Task))
                        OnPropertyChanged("Tasks");
                    OnPropertyChanged("Preferences");
                    return true;
                }
            }

            return false;
        }

        public bool UpdatePreference(UserTaskPreference existingPref, string newMap, double newSharpen)
        {
            UserTaskPreference storedPref = FindPreference(existingPref.User, existingPref.Task);
            if (storedPref != null)
            {
                // The stored record is the one changed, not existingPref itself. Its own setters
                // also raise Map and Sharpen notifications.
                storedPref.Map = newMap;
                storedPref.Sharpen = newSharpen;
                OnPropertyChanged("Preferences");
                return true;
            }

            return false;
        }

        public UserTaskPreference CurrentPreference
        {
            // Looked up on every read, and null when either selection is null or the pair has no
            // record.
            get { return FindPreference(CurrentUser, CurrentTask); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class UserTaskPreference : INotifyPropertyChanged
    {
        private User m_User;
        private Task m_Task;
        private string m_Map;
        private double m_Sharpen;

        /// <summary>
        /// Map and Sharpen stay at their defaults, null and 0.
        /// </summary>
        public UserTaskPreference(User user, Task task)
        {
            this.User = user;
            this.Task = task;
        }

        public UserTaskPreference(User user, Task task, string map, double sharpen)
        {
            this.User = user;
            this.Task = task;
            this.Map = map;
            this.Sharpen = sharpen;
        }

        public User User
        {
            get { return m_User; }
            set
            {
                // Each setter raises its notification only when the value actually differs from
                // the current one.
                if (m_User != value)
                {
                    m_User = value;
                    OnPropertyChanged("User");
                }
            }
        }

        public Task Task
        {
            get { return m_Task; }
            set
            {
                if (m_Task != value)
                {
                    m_Task = value;
                    OnPropertyChanged("Task");
                }
            }
        }

        public string Map
        {
            get { return m_Map; }
            set
            {
                if (m_Map != value)
                {
                    m_Map = value;
                    OnPropertyChanged("Map");
                }
            }
        }

        public double Sharpen
        {
            get { return m_Sharpen; }
            set
            {
                if (m_Sharpen != value)
                {
                    m_Sharpen = value;
                    OnPropertyChanged("Sharpen");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
