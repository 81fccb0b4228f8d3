/*
 * Runs a subset of the directory and document scenarios against a server process on this machine
 * instead of the local database. xUnit creates the LanServer fixture once for LanTests and shares
 * it with every fact. The fixture starts the server over a new temporary folder holding a copy of
 * lo.dat. Each fact first calls Login, which points Setings at that server and opens a user
 * session. The facts cover the password check, editing an organization, reading back a long
 * template after Save Design, reopening a lost session, and the error for a database file that
 * does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using SelreTo;
using Test;
using Xunit;

namespace Tests
{
    /// <summary>The Zenlerix server stand-in on a free port of this machine, with its own copy of lo.dat.</summary>
    public sealed class LanServer : IDisposable
    {
        private readonly Process process;
        private readonly int port;
        private readonly string root;

        public LanServer()
        {
            // A GUID folder name gives each run its own database copy, so the server's writes
            // never touch the copy in Stub.Dir.
            root = Path.Combine(Path.GetTempPath(), "zenlerix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Get"));
            File.Copy(Path.Combine(Stub.Dir, "Get", "lo.dat"), Path.Combine(root, "Get", "lo.dat"));
            // Stub.Start reports the port through out. The arguments give the login root and the
            // password secret that Login sends, followed by the quoted folder.
            process = Stub.Start("ZenlerixServer.exe", out port, "root secret \"" + root + "\"");
        }

        /// <summary>Sets Setings as Vxod does for Lan and opens the user session.</summary>
        public void Login(string password = "secret")
        {
            // The start path and patch_ZB together locate the database; AMissingDatabaseIsReported
            // changes patch_ZB alone. Each Login sets it back for the next fact.
            Setings.Application_StartupPath = root;
            Setings.patch_ZB = "\\Get\\lo.dat";
            Setings.Local_Or_Lan = 1;
            Setings.LanIP = "127.0.0.1";
            Setings.LanPort = port;
            Setings.LanLogin = "root";
            Setings.LanPassword = password;
            // With a wrong password this call throws InvalidOperationException, as
            // UserSessionOpensWithTheRightPasswordOnly checks.
            Setings.con_Users.Open_Users();
            Setings.exit = false;
        }

        public void Dispose()
        {
            // Ends the server process once all LanTests facts have run.
            process.Kill();
        }
    }

    public class LanTests : IClassFixture<LanServer>
    {
        private readonly LanServer server;

        public LanTests(LanServer pServer)
        {
            server = pServer;
        }

        [Fact]
        public void UserSessionOpensWithTheRightPasswordOnly()
        {
            server.Login();
            // A successful login leaves a positive session number in id_User_Connection.
            Assert.True(int.Parse(Setings.id_User_Connection) > 0);
            InvalidOperationException refused = Assert.Throws<InvalidOperationException>(() => server.Login("wrong"));
            Assert.Contains("Login or Password is incorrect", refused.Message);
        }

        [Fact]
        public void OrganizationIsCreatedEditedAndListedThroughTheServer()
        {
            server.Login();
            DirOrg list = DirectoryTests.OpenOrganizations();
            DirectoryTests.NewOrganization(list, "Acme", "UA-1");
            DirectoryTests.Rename(list, 0, "Acme", "Acme Ltd");
            Assert.Equal(new[] { "Acme Ltd" }, Local.Column(list, "DirOrgName"));
            // Reading the table back with SQL shows the rename reached the server's database, not
            // just the grid.
            Assert.Equal(new[] { "Acme Ltd" }, Local.Sql("SELECT DirOrgName FROM DirOrg"));
            list.Close();
        }

        [Fact]
        public void SaveDesignTravelsInATransactionAndTheTemplateComesBack()
        {
            server.Login();
            DocumentTests.Tables();
            DocumentTests.Design();
            // A template too long to come in one read.
            Local.Sql("UPDATE DocSysDocuments SET DocSysDocuments_Documents = CAST(CAST(DocSysDocuments_Documents AS TEXT) || replace(hex(zeroblob(50000)), '0', ' ') || 'END' AS BLOB)");
            DocPowerOfAttorneyNewEdit again = new DocPowerOfAttorneyNewEdit();
            again.Tag = new string[] { "DocPowerOfAttorney", "0" };
            // An empty Modals chain expects no box while the form loads.
            new Modals().Run(() => again.Show());
            Assert.Equal("till", Local.Field<DateTimePickerTh>(again, "DocPowerOfAttorneyPeriodOf").Tag);
            Assert.Contains("[[[till]]]", Modals.All<DocumentsPanelTh>(again).Single().Rtf);
            // The loaded RTF ends with the appended spaces and END, so the whole template arrived.
            Assert.EndsWith(" END", Modals.All<DocumentsPanelTh>(again).Single().Rtf);
            again.Close();
        }

        [Fact]
        public void AUserSessionThatTheServerLostIsOpenedAgain()
        {
            server.Login();
            // Closes the client side of the user session; the form shown after the pause must open
            // with no box expected.
            Setings.con_Users.Close();
            Thread.Sleep(500);
            DocPowerOfAttorneyNewEdit form = new DocPowerOfAttorneyNewEdit();
            form.Tag = new string[] { "DocPowerOfAttorney", "0" };
            new Modals().Run(() => form.Show());
            form.Close();
        }

        [Fact]
        public void AMissingDatabaseIsReported()
        {
            server.Login();
            // Points the database path at a file that does not exist, so showing the list is
            // expected to raise the not-found box.
            Setings.patch_ZB = "\\Get\\none.dat";
            DirOrg list = new DirOrg();
            new Modals().Box("The database isn't found!!!").Run(() => list.Show());
            list.Close();
        }
    }
}
