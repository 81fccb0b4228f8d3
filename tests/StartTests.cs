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
                Assert.True(login.Visible);
                Assert.True(Setings.exit);
                login.Close();
            }).Run(() => Application.Run(glav));
            Assert.True(closed);
        }
    }
}
