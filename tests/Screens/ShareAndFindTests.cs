/*
 * Opens the find, publish and quick share windows from the agent's main window, fills them as a
 * person would, and checks the outcome. That outcome is read from their lists, from a captured
 * message box or from the server's storage for the session's member. Forms are reached through
 * Opened, which waits until one of the wanted type is visible. Messages are caught by setting up
 * Driver.AnswerMessage before the press that raises them. The rich share test opens its form
 * directly, after filling the address book with a share made through CollaborationServiceManager.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.WinUI;
using Lorneno.Client.WinUI.Changed_UI;
using Lorneno.Tests.Online;
using Lorneno.Tests.Sharing;
using Xunit;

namespace Lorneno.Tests.Screens
{
    /// <summary>Find, publish and share, opened from the main window the agent opened.</summary>
    [Collection("Agent")]
    public class ShareAndFindTests
    {
        private readonly AgentSession session;

        public ShareAndFindTests(AgentSession session)
        {
            this.session = session;
        }

        /// <summary>
        /// Unlike a parked file, this one keeps its list entry and its file on this machine after
        /// the backup.
        /// </summary>
        private LornenoFile BackedUpFile(string name, string text)
        {
            LornenoFile file = session.NewListFile(name, text);
            StandIn.BackUp(file);
            return file;
        }

        private static T Opened<T>(MainPanel panel, string menu) where T : Form
        {
            // Clicks the menu item, waits until a form of type T is visible, and returns the first
            // open form of that type.
            Driver.Click(Driver.Menu(panel, menu));
            Assert.True(Driver.WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible)));
            return Application.OpenForms.OfType<T>().First();
        }

        private static void Select(MainPanel panel, LornenoFile file)
        {
            ListView list = Driver.Get<ListView>(panel, "lvwBackup");
            Assert.True(Driver.WaitFor(() => list.Items.Cast<ListViewItem>().Any(i => ((LornenoFile)i.Tag).LornenoFileID == file.LornenoFileID)));
            Driver.Select(list, item => ((LornenoFile)item.Tag).LornenoFileID == file.LornenoFileID);
        }

        [Fact]
        public void FindFilesFindsABackedUpFileByName()
        {
            BackedUpFile("needle.txt", "found by name");
            using (MainPanel panel = session.OpenMainPanel())
            {
                FindFiles find = Opened<FindFiles>(panel, FormStrings.MainPanel_mnuFindFiles);
                Driver.Get<TextBox>(find, "txtFileName").Text = "needle.txt";
                Driver.Press(Driver.Get<Control>(find, "btnSearch"));
                ListView found = Driver.Get<ListView>(find, "lvwExplorer");
                // The result list is polled for an item named as typed, since it may fill only
                // after the press.
                Assert.True(Driver.WaitFor(() => found.Items.Cast<ListViewItem>().Any(i => i.Text == "needle.txt")));
                find.Close();
            }
        }

        [Fact]
        public void TheSelectedFileIsPublished()
        {
            LornenoFile file = BackedUpFile("published.txt", "for everyone");
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, file);
                LornenoPublish publish = Opened<LornenoPublish>(panel, FormStrings.MainPanel_mnuPublish);
                // Every row offered for publishing is ticked before the message capture is set up
                // and btnPublish is pressed.
                foreach (ListViewItem item in Driver.Get<ListView>(publish, "lstPublishedFiles").Items)
                    item.Checked = true;
                // AnswerMessage returns a reader that stays null until a message box is caught, so
                // it is set up before the press and polled afterwards.
                var message = Driver.AnswerMessage();
                Driver.Press(Driver.Get<Control>(publish, "btnPublish"));
                Assert.True(Driver.WaitFor(() => message() != null));
                Assert.Equal(UserMessages.LornenoPublish_PublishComplete, message());
                Assert.Contains(session.Server.Storage.GetPublications(session.Server.MemberID), p => p.LornenoFileID == file.LornenoFileID);
            }
        }

        [Fact]
        public void PublishOpenedWithoutASelectionOffersTheBackedUpFiles()
        {
            BackedUpFile("offered.txt", "any backed-up file");
            using (MainPanel panel = session.OpenMainPanel())
            {
                // With the backup selection cleared, the publish window is expected to offer the
                // backed-up files in lstFiles instead.
                Driver.Get<ListView>(panel, "lvwBackup").SelectedItems.Clear();
                LornenoPublish publish = Opened<LornenoPublish>(panel, FormStrings.MainPanel_mnuPublish);
                Assert.Contains(Driver.Get<ListView>(publish, "lstFiles").Items.Cast<ListViewItem>(), i => i.Text == "offered.txt");
                publish.Close();
            }
        }

        [Fact]
        public void AQuickShareSendsTheSelectedFileToTwoAddressesAndListsItAmongTheSharedFiles()
        {
            LornenoFile file = BackedUpFile("shared.txt", "for a friend");
            using (MainPanel panel = session.OpenMainPanel())
            {
                Select(panel, file);
                LornenoQuickShare share = Opened<LornenoQuickShare>(panel, FormStrings.MainPanel_mnuQuickShare);
                // Two addresses separated by a comma; the subject becomes the share's name on the
                // server.
                Driver.Get<TextBox>(share, "txtTo").Text = "carl@example.net,bob@example.org";
                Driver.Get<TextBox>(share, "txtSubject").Text = "The file";
                Driver.Get<CheckBox>(share, "chkCertify").Checked = true;
                foreach (ListViewItem item in Driver.Get<ListView>(share, "lvwSelectedFiles").Items)
                    item.Checked = true;
                var message = Driver.AnswerMessage();
                Driver.Press(Driver.Get<Control>(share, "btnShare"));
                Assert.True(Driver.WaitFor(() => message() != null));
                // The share must list both addresses as members and hold the file's ID among its
                // contents.
                var shares = session.Server.Storage.GetSharing(session.Server.MemberID).Shares;
                Assert.Contains(shares, s => s.Share.Name == "The file" && s.Members.Any(m => m.EmailID == "bob@example.org")
                    && s.Members.Any(m => m.EmailID == "carl@example.net") && s.Contents.Any(c => c.LornenoShareContentID == file.LornenoFileID));

                // The form may have closed itself after sharing, so it is closed only if it is not
                // yet disposed.
                if (!share.IsDisposed)
                    share.Close();
                // Reopening the quick share window must list the file in clstSharedFiles.
                LornenoQuickShare again = Opened<LornenoQuickShare>(panel, FormStrings.MainPanel_mnuQuickShare);
                CheckedListBox shared = Driver.Get<CheckedListBox>(again, "clstSharedFiles");
                Assert.True(Driver.WaitFor(() => shared.Items.Cast<object>().Any(i => shared.GetItemText(i) == "shared.txt")));
                again.Close();
            }
        }

        [Fact]
        public void ARichShareTakesAContactOnlyWhenItIsPickedAndRefusesOneWithNoMember()
        {
            // The address book holds the member of an earlier share.
            CollaborationServiceManager manager = new CollaborationServiceManager();
            // NewShare gives a public share with a validity of 7; Shares begins it and blocks
            // until ShareOperationCompleted is raised, for up to 60 s.
            LornenoShare earlier = SharingSupport.NewShare(session.Server, "Earlier", Lorneno.Client.Base.ShareType.Public);
            SharingSupport.Shares(manager, () => manager.BeginAddShare(earlier, SharingSupport.Initiator(session.Server),
                new[] { SharingSupport.Address("ann@example.org") }, new LornenoShareContent[0]));
            // Opened directly rather than through a main window menu, and shown so that its
            // contact list loads.
            using (LornenoRichShare share = new LornenoRichShare())
            {
                share.Show();
                ListBox contacts = Driver.Get<ListBox>(share, "lstContacts");
                ListView members = Driver.Get<ListView>(share, "lstMembers");
                // The contact from the earlier share must load while the member list is still
                // empty.
                Assert.True(Driver.WaitFor(() => contacts.Items.Count > 0));
                Assert.Empty(members.Items);
                Driver.Get<TextBox>(share, "txtName").Text = "No one yet";
                var message = Driver.AnswerMessage();
                Driver.Click(Driver.Get<Control>(share, "btnShare"));
                Assert.True(Driver.WaitFor(() => message() != null));
                // Sharing with no member picked is refused with the no-selection message.
                Assert.Contains(UserMessages.ARBUSRICHSHARE_COURIERNOSELECTION, message());

                // Picking a contact adds it as the single member row, and that row's second column
                // holds the contact's address.
                contacts.SelectedIndex = 0;
                Assert.Equal(((LornenoShareMember)contacts.Items[0]).EmailID, Assert.Single(members.Items.Cast<ListViewItem>()).SubItems[1].Text);

                // The share is sent for the validity picked: "15 Days" is 15 days on the server.
                Driver.Get<ComboBox>(share, "cmbValidity").SelectedIndex = 5;
                // A fresh capture is needed, since the previous reader already holds the refusal.
                message = Driver.AnswerMessage();
                Driver.Click(Driver.Get<Control>(share, "btnShare"));
                Assert.True(Driver.WaitFor(() => message() != null));
                Assert.Equal(15, session.Server.Storage.GetSharing(session.Server.MemberID).Shares.Single(s => s.Share.Name == "No one yet").Share.ValidityPeriod);
            }
        }
    }
}
