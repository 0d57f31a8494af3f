using System.ComponentModel;

namespace ZoomControlWPF.BeltavikUsers
{
    /// <summary>
    /// A diagnostic task that users keep preferences for. Tasks are equal when their names are
    /// equal, so equal tasks met in several preferences count as one task.
    /// </summary>
    public class Task : INotifyPropertyChanged
    {
        private string m_Name;

        public Task(string name)
        {
            m_Name = name;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public override bool Equals(object obj)
        {
            Task other = obj as Task;
            return (object)other != null && other.m_Name == m_Name;
        }

        public override int GetHashCode()
        {
            return m_Name == null ? 0 : m_Name.GetHashCode();
        }

        public static bool operator ==(Task left, Task right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Task left, Task right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// The profiles listen to every task; a task's name is fixed, so nothing raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
