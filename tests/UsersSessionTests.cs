using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TelnoRa.Tests
{
    public class UsersSessionTests
    {
        [Fact]
        public void SessionWrittenWithSettingsIsListedAndReadBack()
        {
            string home = Path.Combine(Path.GetTempPath(), "telnora-" + Path.GetRandomFileName());
            Utilities.SetHomeDirectory(home);
            User user = new User();
            user.Id = User.UniqueID();
            user.Name = "Ann; B=C, D:E";
            user.Address = Address.Read("SUNVOTE:ROOM:12");
            user.Group = "Blue";
            DeviceOptions options = new DeviceOptions();
            options.Port = "3";

            Settings.WriteUsers("Morning", AuthenticationMode.ANONYMOUS, VoteMode.INTERNET, "ROOM", DeviceType.SUNVOTEW52, options, true, "42", new List<User> { user });

            Assert.Contains("Morning", Utilities.GetUsersSessions());
            List<User> users;
            AuthenticationMode authentication;
            VoteMode voteMode;
            string location, serialNumber;
            DeviceType deviceType;
            DeviceOptions readOptions;
            bool simulated;
            Assert.True(Settings.ReadUsers("Morning", out users, out authentication, out voteMode, out location, out deviceType, out readOptions, out simulated, out serialNumber));
            Assert.Equal(VoteMode.INTERNET, voteMode);
            Assert.Equal(DeviceType.SUNVOTEW52, deviceType);
            Assert.Equal("3", readOptions.Port);
            Assert.True(simulated);
            Assert.Equal("Ann; B=C, D:E", Assert.Single(users).Name);
            Assert.Equal("12", users[0].Address.Value);
            Assert.Equal("Blue", users[0].Group);
        }
    }
}
