/*
 * Runs the main Glav form and the Login form under Modals and checks how Login behaves. The first
 * test answers the Login dialog that opens while Glav runs, pressing OK and then closing it. The
 * second test writes set.tn into Set under the startup folder and checks the fields Login fills
 * from it and how the mode box enables them.
 */
using System.IO;
using System.Windows.Forms;
using SelreTo;
using Test;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void GlavShowsLoginThatTheRunKeyHoldsAndClosesWithIt()
        {
            Setings.exit = true;
            Glav glav = new Glav();
            bool closed = false;
            glav.FormClosed += delegate { closed = true; };
            new Modals().On<Test.Login>(login =>
            {
                Modals.Press(login, "OK");
                // Pressing OK leaves Login open and Setings.exit still true, so the test closes
                // Login itself.
                Assert.True(login.Visible);
                Assert.True(Setings.exit);
                login.Close();
            }).Run(() => Application.Run(glav));
            Assert.True(closed);
        }

        [Fact]
        public void LoginReadsTheSavedSettingsAndTheModeLocksTheFields()
        {
            string set = Path.Combine(Application.StartupPath, "Set");
            Directory.CreateDirectory(set);
            File.WriteAllLines(Path.Combine(set, "set.tn"), new[] { "10.1.2.3", "0", "0", "1", "clerk" });
            Test.Login login = new Test.Login();
            login.Show();
            Control server = login.Controls.Find("tBServer", true)[0];
            Control password = login.Controls.Find("tBPassword", true)[0];
            ComboBox mode = (ComboBox)login.Controls.Find("cBLanLocal", true)[0];
            Assert.Equal("10.1.2.3", server.Text);
            Assert.Equal("clerk", login.Controls.Find("tBLogin", true)[0].Text);
            Assert.Equal(1, mode.SelectedIndex);
            Assert.True(server.Enabled);
            // Index 0 disables the server and password boxes, while the password keeps a value.
            mode.SelectedIndex = 0;
            Assert.False(server.Enabled);
            Assert.False(password.Enabled);
            Assert.NotEqual("", password.Text);
            login.Close();
        }
    }
}
