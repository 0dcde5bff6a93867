using System;
using System.IO;
using System.Linq;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Server.PublishingService;
using Account = Lorneno.Server.Stub.Account;
using Storage = Lorneno.Server.Stub.Storage;
using Lorneno.Tests.Online;
using Xunit;
using static Lorneno.Tests.Sharing.SharingSupport;

namespace Lorneno.Tests.Sharing
{
    /// <summary>
    /// xUnit runs no two tests of one collection in parallel; Start rewrites the process-wide
    /// client configuration and clears the thread's synchronization context, so these tests must
    /// not overlap.
    /// </summary>
    [Collection("LornenoList")]
    public class SharingTests
    {
        /// <summary>
        /// The publishing manager reports success and failure through the same completion event, so
        /// callers read OperationState to tell which it was.
        /// </summary>
        static PublishEventArgs Call(PublishingServiceManager manager, Action begin)
        {
            return SharingSupport.Await<PublishEventArgs>(h => manager.PublishOperationCompleted += new PublishOperationCompletedDelegate(h), begin);
        }

        static MemberOperationEventArgs Members(CollaborationServiceManager manager, Action begin)
        {
            return SharingSupport.Await<MemberOperationEventArgs>(h => manager.MemberOperationCompleted += new CollaborationServiceManager.MemberOperationHandler(h), begin);
        }

        static ContentOperationEventArgs Contents(CollaborationServiceManager manager, Action begin)
        {
            return SharingSupport.Await<ContentOperationEventArgs>(h => manager.ContentOperationCompleted += new CollaborationServiceManager.ContentOperationHandler(h), begin);
        }

        /// <summary>
        /// Only the error event is subscribed here, so a call that ends in a completion event
        /// instead never sets the wait and fails with Await's TimeoutException after 60 s.
        /// </summary>
        static CollSvcErrorEventArgs Error(CollaborationServiceManager manager, Action begin)
        {
            return SharingSupport.Await<CollSvcErrorEventArgs>(h => manager.OnCollaborationServiceError += new CollaborationServiceManager.CollaborationServiceErrorHandler(h), begin);
        }

        /// <summary>
        /// A file-level content whose content ID is the file's ID, tied to the share by the share's
        /// ID.
        /// </summary>
        static LornenoShareContent Content(LornenoShare share, string fileID)
        {
            return new LornenoShareContent { LornenoShareContentID = fileID, LornenoShareID = share.LornenoShareID, ShareLevel = LornenoShareContent.Level.File };
        }

        [Fact]
        public void FilesArePublishedListedAndUnpublished()
        {
            using (StandIn server = SharingSupport.Start())
            {
                Member member = new Member { MemberID = server.MemberID, LoginID = server.Login, FirstName = "Ann" };
                LornenoFile report = new LornenoFile { LornenoFileID = "F-report", Name = "report.doc", Keywords = "q3 sales", Description = "the sales report" };
                LornenoFile notes = new LornenoFile { LornenoFileID = "F-notes", Name = "notes.txt" };
                PublishingServiceManager manager = new PublishingServiceManager();

                // Both files are published in one call, so the listing below must hold exactly two
                // entries.
                Assert.Equal(PublishOperationState.SUCCESS, Call(manager, () => manager.BeginPublish(member, new[] { report, notes })).OperationState);
                PublishEventArgs listed = Call(manager, () => manager.BeginGetPublishedContent(member));
                Assert.Equal(PublishOperationState.GET_PUBLISHED_CONTENT_COMPLETED, listed.OperationState);
                Publication published = listed.ReceivedContent.Single(p => p.LornenoFileID == "F-report");
                // The published entry takes FileName, Keywords and Description from the
                // LornenoFile and AuthorID from the member that published it.
                Assert.Equal(new[] { "report.doc", "q3 sales", "the sales report", server.MemberID }, new[] { published.FileName, published.Keywords, published.Description, published.AuthorID });
                Assert.Equal(2, listed.ReceivedContent.Length);

                Assert.Equal(PublishOperationState.UNPUBLISH_COMPLETED, Call(manager, () => manager.BeginUnpublish(member, new[] { report })).OperationState);
                // After report is unpublished, only F-notes stays listed.
                Assert.Equal(new[] { "F-notes" }, Call(manager, () => manager.BeginGetPublishedContent(member)).ReceivedContent.Select(p => p.LornenoFileID));
            }
        }

        [Fact]
        public void AShareWithAMemberAndAContentIsReadBack()
        {
            using (StandIn server = SharingSupport.Start())
            {
                CollaborationServiceManager manager = new CollaborationServiceManager();
                LornenoShare share = NewShare(server, "Holiday", ShareType.Public);

                // A Public share reports Add when created; a SendFile share reports
                // CollSvcGeneric_Add_Shares instead, as the courier test checks.
                Assert.Equal(CollSvcOpType.Add, Shares(manager, () => manager.BeginAddShare(share, Initiator(server), new[] { Address("bob@example.org") }, new[] { Content(share, "F-photo") })).OperationType);

                // LornenoAll reads shares of every type, so the new Public share is found.
                ShareOperationEventArgs shares = Shares(manager, () => manager.BeginGetShares(Initiator(server), ShareType.LornenoAll));
                Assert.Equal(CollSvcOpType.BeginGetShares, shares.OperationType);
                LornenoShare read = Assert.Single(shares.LornenoShares);
                Assert.Equal(new object[] { share.LornenoShareID, "Holiday", "about Holiday", server.MemberID, ShareType.Public, 7, true }, new object[] { read.LornenoShareID, read.Name, read.Description, read.ModeratorID, read.Type, read.ValidityPeriod, read.IsActive });

                MemberOperationEventArgs members = Members(manager, () => manager.BeginGetMembers(read));
                Assert.Equal(CollSvcOpType.Retrieve, members.OperationType);
                LornenoShareMember bob = Assert.Single(members.LornenoShareMembers);
                Assert.Equal("bob@example.org", bob.EmailID);
                // The address went in with an empty member ID; the server gives the member one.
                Assert.False(string.IsNullOrEmpty(bob.LornenoShareMemberID));

                ContentOperationEventArgs contents = Contents(manager, () => manager.BeginGetContents(read));
                Assert.Equal(CollSvcOpType.Retrieve, contents.OperationType);
                Assert.Equal(LornenoShareContent.Level.File, Assert.Single(contents.LornenoShareContents).ShareLevel);
                Assert.Equal("F-photo", contents.LornenoShareContents[0].LornenoShareContentID);
            }
        }

        [Fact]
        public void AnEditedShareKeepsItsNewDetailsMembersAndContents()
        {
            using (StandIn server = SharingSupport.Start())
            {
                CollaborationServiceManager manager = new CollaborationServiceManager();
                LornenoShare share = NewShare(server, "Team", ShareType.Public);
                Shares(manager, () => manager.BeginAddShare(share, Initiator(server), new[] { Address("bob@example.org"), Address("cid@example.org") }, new[] { Content(share, "F-1"), Content(share, "F-2") }));
                // Members are read back so that bob and cid carry the server's member IDs, which
                // the update and delete below need.
                LornenoShareMember[] old = Members(manager, () => manager.BeginGetMembers(share)).LornenoShareMembers;
                LornenoShareMember bob = old.Single(m => m.EmailID == "bob@example.org"), cid = old.Single(m => m.EmailID == "cid@example.org");

                share.Name = "Team A";
                // A negative validity period must survive the round trip unchanged.
                share.ValidityPeriod = -1;
                Assert.Equal(CollSvcOpType.Update, Shares(manager, () => manager.BeginUpdateShare(share, Initiator(server))).OperationType);
                bob.EmailID = "robert@example.org";
                Assert.Equal(CollSvcOpType.Update, Members(manager, () => manager.BeginUpdateShareMember(share, Initiator(server), new[] { bob })).OperationType);
                Assert.Equal(CollSvcOpType.Delete, Members(manager, () => manager.BeginDeleteMember(share, Initiator(server), new[] { cid })).OperationType);
                Assert.Equal(CollSvcOpType.Add, Members(manager, () => manager.BeginAddMember(share, Initiator(server), new[] { Address("dan@example.org") })).OperationType);
                Assert.Equal(CollSvcOpType.Delete, Contents(manager, () => manager.BeginDeleteContent(share, Initiator(server), new[] { Content(share, "F-1") })).OperationType);
                Assert.Equal(CollSvcOpType.Add, Contents(manager, () => manager.BeginAddContent(share, new[] { Content(share, "F-3") }, Initiator(server))).OperationType);

                // Reading with the Public filter must find exactly this one share.
                LornenoShare read = Shares(manager, () => manager.BeginGetShares(Initiator(server), ShareType.Public)).LornenoShares.Single();
                Assert.Equal(new object[] { "Team A", -1 }, new object[] { read.Name, read.ValidityPeriod });
                // Both lists are sorted before comparing, so the order the server returns in does
                // not matter; robert replaces bob, cid is gone and dan is added.
                Assert.Equal(new[] { "dan@example.org", "robert@example.org" }, Members(manager, () => manager.BeginGetMembers(share)).LornenoShareMembers.Select(m => m.EmailID).OrderBy(e => e));
                Assert.Equal(new[] { "F-2", "F-3" }, Contents(manager, () => manager.BeginGetContents(share)).LornenoShareContents.Select(c => c.LornenoShareContentID).OrderBy(c => c));
            }
        }

        [Fact]
        public void CourieredFilesAndAddressesComeBackAsRecentShareFilesAndTheAddressBook()
        {
            using (StandIn server = SharingSupport.Start())
            {
                LornenoFile file = StandIn.NewListFile(StandIn.NewFolder(), "courier.doc", new byte[] { 1, 2, 3 });
                CollaborationServiceManager manager = new CollaborationServiceManager();

                LornenoShare courier = NewShare(server, "Your file", ShareType.SendFile);
                Assert.Equal(CollSvcOpType.CollSvcGeneric_Add_Shares, Shares(manager, () => manager.BeginAddShare(courier, Initiator(server), new[] { Address("carl@example.org"), Address("dora@example.org") }, new[] { Content(courier, file.LornenoFileID), Content(courier, "F-not-here-any-more") })).OperationType);
                LornenoShare rich = NewShare(server, "Rich", ShareType.Public);
                // Carl here differs from carl of the courier share only in case.
                Shares(manager, () => manager.BeginAddShare(rich, Initiator(server), new[] { Address("eve@example.org"), Address("Carl@example.org") }, new LornenoShareContent[0]));

                LornenoShareMember[] addresses = SharingSupport.Await<LornenoShareMember[]>(h => manager.AddressesRetrievalSuccess += new CollaborationServiceManager.RetrieveAddressesHandler(h),
                    () => manager.BeginRetrieveAddresses(Initiator(server), ShareType.SendFile, 20));
                // The expected list runs newest first: dora, given after carl, comes back first.
                Assert.Equal(new[] { "dora@example.org", "carl@example.org" }, addresses.Select(a => a.EmailID));
                addresses = SharingSupport.Await<LornenoShareMember[]>(h => manager.AddressesRetrievalSuccess += new CollaborationServiceManager.RetrieveAddressesHandler(h),
                    () => manager.BeginRetrieveAddresses(Initiator(server), ShareType.LornenoAll, 2));
                // With a limit of 2 and every share type, only the two addresses of the later
                // share Rich come back, again newest first (Carl was given after eve).
                Assert.Equal(new[] { "Carl@example.org", "eve@example.org" }, addresses.Select(a => a.EmailID));

                LornenoFile[] files = SharingSupport.Await<LornenoFile[]>(h => manager.ShareFilesRetrievalSuccess += new CollaborationServiceManager.RetrieveRecentShareFilesHandler(h),
                    () => manager.BeginRetrieveRecentShareFiles(Initiator(server), ShareType.SendFile, 20));
                Assert.Equal("courier.doc", Assert.Single(files).Name);
            }
        }

        [Fact]
        public void DeletingAShareUnsharesTheFilesNoOtherShareHolds()
        {
            using (StandIn server = SharingSupport.Start())
            {
                CollaborationServiceManager manager = new CollaborationServiceManager();
                LornenoShare first = NewShare(server, "First", ShareType.Public), second = NewShare(server, "Second", ShareType.Public);
                Shares(manager, () => manager.BeginAddShare(first, Initiator(server), new[] { Address("bob@example.org") }, new[] { Content(first, "F-only-first"), Content(first, "F-both") }));
                Shares(manager, () => manager.BeginAddShare(second, Initiator(server), new[] { Address("bob@example.org") }, new[] { Content(second, "F-both") }));
                // Both files are marked shared in the client's local privacy status before the
                // delete.
                FilePrivacyStatusProvider privacy = FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider();
                privacy.SetStatusShared(new[] { "F-only-first", "F-both" });

                Assert.Equal(CollSvcOpType.BeginDeleteShare, Shares(manager, () => manager.BeginDeleteShare(first, Initiator(server))).OperationType);

                // The status is reloaded so the changes that followed the delete are seen: a file
                // that only the deleted share held is no longer shared, while F-both, still held
                // by second, stays shared.
                privacy.ReloadFilePrivacyStatus();
                Assert.False(privacy.IsShared("F-only-first"));
                Assert.True(privacy.IsShared("F-both"));
                Assert.Equal(second.LornenoShareID, Shares(manager, () => manager.BeginGetShares(Initiator(server), ShareType.LornenoAll)).LornenoShares.Single().LornenoShareID);
            }
        }

        [Fact]
        public void AShareOfNoneOfTheMembersAWrongPasswordOrTheServerDownEndInTheErrorEvents()
        {
            using (StandIn server = SharingSupport.Start())
            {
                CollaborationServiceManager manager = new CollaborationServiceManager();
                PublishingServiceManager publisher = new PublishingServiceManager();
                Member member = new Member { MemberID = server.MemberID, LoginID = server.Login };
                // This share was never added, so asking for its members ends in the error event
                // with a LornenoServerException.
                Assert.IsType<LornenoServerException>(Error(manager, () => manager.BeginGetMembers(NewShare(server, "Nobody's", ShareType.Public))).Exception);

                // The password changed on the server after this machine signed in.
                string accountFile = Path.Combine(server.Storage.MemberFolder(server.MemberID), "account.xml");
                // The stored hash is replaced so the hash that Start saved in the client's
                // configuration no longer matches.
                Account account = Storage.Read<Account>(accountFile);
                account.Password = Storage.HashPassword("changed");
                Storage.Write(accountFile, account);
                // faults counts raises of the static WebCallManager.OnFaultySoapHeaderError event.
                int faults = 0;
                ErrorHandler reported = ex => faults++;
                WebCallManager.OnFaultySoapHeaderError += reported;
                try
                {
                    Assert.IsType<InvalidSoapHeaderException>(Error(manager, () => manager.BeginGetShares(Initiator(server), ShareType.LornenoAll)).Exception);
                }
                finally
                {
                    // The handler is removed in finally because the event is static and would
                    // otherwise keep counting in later calls and tests.
                    WebCallManager.OnFaultySoapHeaderError -= reported;
                }
                // The header fault must be reported exactly once for the failed call.
                Assert.Equal(1, faults);
                // The publisher meets the same password mismatch but reports it as ERROR in its
                // completion event, not through an exception.
                Assert.Equal(PublishOperationState.ERROR, Call(publisher, () => publisher.BeginPublish(member, new[] { new LornenoFile { LornenoFileID = "F-1", Name = "a.doc" } })).OperationState);

                server.Stop();
                // No server answering shows up as WebAccessException, distinct from the
                // server-side and header errors above.
                Assert.IsType<WebAccessException>(Error(manager, () => manager.BeginAddShare(NewShare(server, "Offline", ShareType.SendFile), Initiator(server), new LornenoShareMember[0], new LornenoShareContent[0])).Exception);
                // The publisher names the failed step in the state: GET_PUBLISHED_CONTENT_FAILED
                // here and UNPUBLISH_FAILED below, even for an empty file list.
                Assert.Equal(PublishOperationState.GET_PUBLISHED_CONTENT_FAILED, Call(publisher, () => publisher.BeginGetPublishedContent(member)).OperationState);
                Assert.Equal(PublishOperationState.UNPUBLISH_FAILED, Call(publisher, () => publisher.BeginUnpublish(member, new LornenoFile[0])).OperationState);
            }
        }
    }
}
