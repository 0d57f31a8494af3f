using System;
using System.IO;
using System.Linq;
using Xunit;
using ZoomControlWPF.BeltavikUsers;

namespace ZoomControlWPF.Tests
{
    // The repository keeps its file beside the CDR settings file, in the user's application data
    // folder, which Mono takes from XDG_CONFIG_HOME: each test points it at a folder of its own.
    public class UserTaskPreferenceTests : IDisposable
    {
        private readonly string m_SavedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public UserTaskPreferenceTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_SavedConfigHome);
            if (Directory.Exists(m_Folder))
            {
                Directory.Delete(m_Folder, true);
            }
        }

        private static User Named(BeltavikUserProfiles profiles, string name)
        {
            return profiles.Users.Single(user => user.Name == name);
        }

        [Fact]
        public void SavedProfilesLoadBack()
        {
            BeltavikUserRepository repository = new BeltavikUserRepository();
            BeltavikUserProfiles profiles = repository.UserProfiles;
            Task task = profiles.Tasks.Single();

            // A new user starts with the default user's preferences.
            Assert.True(profiles.AddUser(new User("Ann")));
            UserTaskPreference preference = profiles.FindPreference(new User("Ann"), task);
            Assert.Equal(profiles.FindPreference(profiles.DefaultUser, task).Map, preference.Map);
            profiles.UpdatePreference(preference, "Bright", 0.8);

            // The default user stays, so later users still start from its preferences.
            Assert.False(profiles.DeleteUser(profiles.DefaultUser));
            Assert.True(profiles.AddUser(new User("Bob")) && profiles.DeleteUser(Named(profiles, "Bob")));
            Assert.True(repository.SaveUserProfiles());

            BeltavikUserProfiles loaded = new BeltavikUserRepository().UserProfiles;
            Assert.Equal(new string[] { "Default", "Ann" }, loaded.Users.Select(user => user.Name));
            Assert.True(loaded.DefaultUser.Name == "Default" && !Named(loaded, "Ann").IsDefault);
            UserTaskPreference loadedPreference = loaded.FindPreference(Named(loaded, "Ann"), task);
            Assert.Equal("Bright", loadedPreference.Map);
            Assert.Equal(0.8, loadedPreference.Sharpen);
        }

        [Fact]
        public void LastUserAndTaskAreTheCurrentOnesNextTime()
        {
            BeltavikUserRepository repository = new BeltavikUserRepository();
            BeltavikUserProfiles profiles = repository.UserProfiles;
            profiles.AddUser(new User("Ann"));
            profiles.UpdatePreference(profiles.FindPreference(Named(profiles, "Ann"), profiles.Tasks[0]), "Bright", 0.8);

            // As the control does when it lets go of the profiles, with no save of its own.
            profiles.CurrentUser = Named(profiles, "Ann");
            repository.LastUser = profiles.CurrentUser;
            repository.LastTask = profiles.CurrentTask;

            BeltavikUserProfiles loaded = new BeltavikUserRepository().UserProfiles;
            Assert.Equal("Ann", loaded.CurrentUser.Name);
            Assert.Equal(profiles.CurrentTask, loaded.CurrentTask);
            Assert.Equal(0.8, loaded.CurrentPreference.Sharpen);
        }

        [Fact]
        public void PreferenceIsPickedForTheCurrentUserAndTask()
        {
            BeltavikUserRepository repository = new BeltavikUserRepository();
            BeltavikUserProfiles profiles = repository.UserProfiles;
            User defaultUser = profiles.CurrentUser;
            Task task = profiles.CurrentTask;
            UserTaskPreference defaultPreference = profiles.CurrentPreference;
            profiles.AddUser(new User("Ann"));
            profiles.AddPreference(new UserTaskPreference(new User("Ann"), new Task("Endo"), "Dark", 0.2));
            Assert.False(profiles.AddPreference(new UserTaskPreference(new User("Ann"), new Task("Endo"), "Other", 0.9)));

            // An equal user selects the listed one; the default user has no preference for Endo.
            profiles.CurrentUser = new User("Ann");
            Assert.Same(Named(profiles, "Ann"), profiles.CurrentUser);
            profiles.CurrentTask = new Task("Endo");
            Assert.Equal("Dark", profiles.CurrentPreference.Map);
            profiles.CurrentUser = defaultUser;
            Assert.Null(profiles.CurrentPreference);

            // A user or task that no preference names is not selected.
            profiles.CurrentUser = new User("Bob");
            Assert.Same(defaultUser, profiles.CurrentUser);
            profiles.CurrentTask = task;
            Assert.Same(defaultPreference, profiles.CurrentPreference);
        }
    }
}
