/*
 * Dialog for editing the user list held in a repository's user profiles. The window binds to those
 * profiles, lets the user add or delete users, and switches the user column between a display
 * template and an editable template. Double-clicking or adding a user enters edit mode, while
 * pressing Enter or changing the selection leaves it. Closing the window saves the profiles
 * through the repository.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZoomControlWPF.BeltavikUsers;
using System.Windows.Data;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for BeltavikUserTaskEditorDlg.xaml
    /// </summary>
    public partial class BeltavikUserTaskEditorDlg : Window
    {
        /// <summary>
        /// Supplies the profiles shown in the dialog and writes them back when the window closes.
        /// </summary>
        BeltavikUserRepository m_Repository;

        public BeltavikUserTaskEditorDlg(BeltavikUserRepository repository)
        {
            m_Repository = repository;
            InitializeComponent();
            // The click handlers cast this back to BeltavikUserProfiles and do nothing if the cast
            // fails.
            this.DataContext = m_Repository.UserProfiles;
        }

        private void listUsers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataTemplate editableUserListView = (DataTemplate)this.FindResource("editableUserListView");
            // The template is swapped for the whole column, so every row switches to its editable
            // form, not only the clicked one.
            myUserCol.CellTemplate = editableUserListView;
            e.Handled = true;
        }

        private void listUsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataTemplate displayUserListView = (DataTemplate)this.FindResource("displayUserListView");
            // Any selection change returns the column to display mode, so moving to another row
            // ends editing.
            myUserCol.CellTemplate = displayUserListView;
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Make sure the new value takes hold if user presses Enter.
                TextBox tb = (TextBox)sender;
                BindingExpression bx = tb.GetBindingExpression(TextBox.TextProperty);
                // TextBox.Text bindings normally push their value on lost focus, so this commits
                // the edit before the template swap discards the text box.
                bx.UpdateSource();

                DataTemplate displayUserListView = (DataTemplate)this.FindResource("displayUserListView");
                myUserCol.CellTemplate = displayUserListView;
            }
        }

        private void btnAddUser_Click(object sender, RoutedEventArgs e)
        {
            BeltavikUserProfiles profiles = this.DataContext as BeltavikUserProfiles;
            if (profiles != null)
            {
                var newUser = new User("New User");
                // AddUser returns false when there is no default user, and then nothing changes.
                if (profiles.AddUser(newUser))
                {
                    // The setter accepts the new user only if it now appears in Users, which
                    // requires at least one preference copied from the default user.
                    profiles.CurrentUser = newUser;
                    DataTemplate editableUserListView = (DataTemplate)this.FindResource("editableUserListView");
                    myUserCol.CellTemplate = editableUserListView;
                    listUsers.Focus();
                }
            }
        }

        private void btnDelUser_Click(object sender, RoutedEventArgs e)
        {
            BeltavikUserProfiles profiles = this.DataContext as BeltavikUserProfiles;
            if (profiles != null)
            {
                var oldUser = profiles.CurrentUser;
                if (oldUser != null && profiles.DeleteUser(oldUser))
                {
                    // The default user cannot be deleted, so the first remaining user is normally
                    // available to become the new selection.
                    profiles.CurrentUser = profiles.Users.FirstOrDefault();
                    DataTemplate displayUserListView = (DataTemplate)this.FindResource("displayUserListView");
                    myUserCol.CellTemplate = displayUserListView;
                }
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close path, including the Close button and the title bar, so edits are
            // always saved.
            m_Repository.SaveUserProfiles();
        }
   }

}
