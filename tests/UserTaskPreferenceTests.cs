using System;
using System.IO;
using System.Linq;
using Xunit;
using ZoomControlWPF.BeltavikUsers;

// The repository keeps its file beside the CDR settings file, in the user's application data
// folder, which Mono takes from XDG_CONFIG_HOME: each test points it at a folder of its own.
public class UserTaskPreferenceTests : IDisposable
{
    readonly string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public UserTaskPreferenceTests() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
    }

    static User Named(BeltavikUserProfiles profiles, string name) => profiles.Users.Single(u => u.Name == name);

    [Fact]
    public void SavedProfilesLoadBack()
    {
        var repository = new BeltavikUserRepository();
        var profiles = repository.UserProfiles;
        var task = profiles.Tasks.Single();

        // A new user starts with the default user's preferences.
        Assert.True(profiles.AddUser(new User("Ann")));
        var pref = profiles.FindPreference(new User("Ann"), task);
        Assert.Equal(profiles.FindPreference(profiles.DefaultUser, task).Map, pref.Map);
        profiles.UpdatePreference(pref, "Bright", 0.8);
        Assert.True(repository.SaveUserProfiles());

        var loaded = new BeltavikUserRepository().UserProfiles;
        Assert.Equal(new[] { "Default", "Ann" }, loaded.Users.Select(u => u.Name));
        Assert.True(loaded.DefaultUser.Name == "Default" && !Named(loaded, "Ann").IsDefault);
        var back = loaded.FindPreference(Named(loaded, "Ann"), task);
        Assert.Equal("Bright", back.Map);
        Assert.Equal(0.8, back.Sharpen);
    }

    [Fact]
    public void LastUserAndTaskAreTheCurrentOnesNextTime()
    {
        var repository = new BeltavikUserRepository();
        var profiles = repository.UserProfiles;
        profiles.AddUser(new User("Ann"));
        profiles.UpdatePreference(profiles.FindPreference(Named(profiles, "Ann"), profiles.Tasks[0]), "Bright", 0.8);

        // As the control does when it lets go of the profiles, with no save of its own.
        profiles.CurrentUser = Named(profiles, "Ann");
        repository.LastUser = profiles.CurrentUser;
        repository.LastTask = profiles.CurrentTask;

        var loaded = new BeltavikUserRepository().UserProfiles;
        Assert.Equal("Ann", loaded.CurrentUser.Name);
        Assert.Equal(profiles.CurrentTask, loaded.CurrentTask);
        Assert.Equal(0.8, loaded.CurrentPreference.Sharpen);
    }

    [Fact]
    public void PreferenceIsPickedForTheCurrentUserAndTask()
    {
        var repository = new BeltavikUserRepository();
        var profiles = repository.UserProfiles;
        var defaultUser = profiles.CurrentUser;
        var task = profiles.CurrentTask;
        var defaultPref = profiles.CurrentPreference;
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
        Assert.Same(defaultPref, profiles.CurrentPreference);
    }
}
