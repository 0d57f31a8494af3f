using System.ComponentModel;

namespace ZoomControlWPF.BeltavikUsers
{
    /// <summary>
    /// A user of the task preferences. Users are equal when their names are equal, so equal users
    /// met in several preferences count as one user.
    /// </summary>
    public class User : INotifyPropertyChanged
    {
        private string m_Name;
        private bool m_IsDefault;

        public User(string name, bool isDefault = false)
        {
            m_Name = name;
            m_IsDefault = isDefault;
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// The user whose preferences a new user starts with.
        /// </summary>
        public bool IsDefault
        {
            get { return m_IsDefault; }
        }

        public override bool Equals(object obj)
        {
            User other = obj as User;
            return (object)other != null && other.m_Name == m_Name;
        }

        public override int GetHashCode()
        {
            return m_Name == null ? 0 : m_Name.GetHashCode();
        }

        public static bool operator ==(User left, User right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(User left, User right)
        {
            return !Equals(left, right);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
