using System.Windows.Forms;
using SelreTo;
using Test;
using Xunit;

namespace Tests
{
    public class DirectoryTests
    {
        [Fact]
        public void OrganizationsCreateTheirTableAndListWhatNewSaved()
        {
            Local.Start();
            DirOrg list = new DirOrg();
            new Modals().Box("не найдена", "Yes").Box("SQL").Run(() => list.Show());
            new Modals().On<DirOrgNewEdit>(f =>
            {
                Local.Field<TextBoxTh>(f, "DirOrgName").textBox1.Text = "Acme";
                Local.Field<TextBoxTh>(f, "Account").textBox1.Text = "UA-1";
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => Modals.Click(list, "bNew"));
            Assert.Equal(new[] { "Acme" }, Local.Column(list, "DirOrgName"));
            Assert.Equal(new[] { "UA-1" }, Local.Column(list, "Account"));
            list.Close();
        }
    }
}
