/*
 * Drives every operation of the MailWebService proxy, including one Begin/End pair, against a
 * running service whose mail outlives a single test. Each test that needs exact counts or order
 * first routes fresh mail into a new folder of bob's through BobsFolder. The helpers build on each
 * other: Draft makes alice's draft to bob, BobsFolder delivers drafts and moves bob's new Inbox
 * receipts away, Rows lists a folder unsorted, and Folder finds a folder by name. Assertions then
 * read results back through other operations, so a test checks both the answer of a call and its
 * lasting effect.
 */
using System;
using System.Linq;
using System.Web.Services.Protocols;
using Xunit;

namespace ContextWebService {
    /// <summary>
    /// Each job of MailWebService, called over HTTP against the stub service of stubs/MailService.
    /// In context 1 (members.txt) alice writes to bob; the tests work in folders of their own.
    /// </summary>
    public class MailWebServiceTests : IClassFixture<StubFixture> {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own proxy, all aimed at
        /// the one URL of the class fixture.
        /// </summary>
        private readonly MailWebService service;
        private readonly SessionVO alice = new SessionVO { userName = "alice" };
        private readonly SessionVO bob = new SessionVO { userName = "bob" };

        public MailWebServiceTests(StubFixture stub) {
            this.service = new MailWebService(stub.Url);
        }

        /// <summary>
        /// Context 1 is the one alice and bob share, and personId 11 is bob, as the getMailbox test
        /// asserts. So every draft made here can be delivered to his Inbox.
        /// </summary>
        private MessageData Draft(string subject) {
            MailMessage message = new MailMessage { learningContextId = 1, subject = subject, content = "Body of " + subject };
            return this.service.create(this.alice, message, new[] { new MessageTarget { personId = 11, name = "Bob Baker" } }, new MailAttachment[0]);
        }

        /// <summary>
        /// Single throws if the mailbox has no folder or more than one folder of that name. Folders
        /// created by the tests must therefore never be called Inbox, Drafts or Sent.
        /// </summary>
        private long Folder(SessionVO session, string name) {
            return this.service.getMailbox(session, 1).folders.Single(f => f.name == name).folderId;
        }

        /// <summary>
        /// Count 1000 stands for all rows. With a null sort name the stub finds no field to sort
        /// by, so rows keep the order their receipts were made in. The deleteMail and unread tests
        /// rely on this when they index into the result.
        /// </summary>
        private MailItem[] Rows(SessionVO session, long folderId) {
            return this.service.getMail(session, 1, folderId, 0, 1000, false, null, false);
        }

        /// <summary>alice sends the subjects to bob; his new receipts go into a new folder of his.</summary>
        private long BobsFolder(params string[] subjects) {
            // Takes a snapshot of bob's Inbox before sending. After delivery, Except leaves just
            // the receipts this call produced. For example, before {5, 9} and after {5, 9, 20, 23}
            // gives {20, 23}.
            long inbox = this.Folder(this.bob, "Inbox");
            long[] before = this.Rows(this.bob, inbox).Select(i => i.receiptId).ToArray();
            foreach (string subject in subjects) {
                this.service.deliverMail(this.alice, 1, this.Draft(subject).receipt.receiptId);
            }
            // A GUID name keeps the new folder from clashing with any folder made by another test
            // or run.
            long folderId = this.service.createFolder(this.bob, 1, Guid.NewGuid().ToString()).folderId;
            // Moving only the new receipts leaves this folder holding just this call's mail, so
            // its counts and order are exact; moved receipts keep their ids.
            this.service.moveMail(this.bob, 1, folderId, this.Rows(this.bob, inbox).Select(i => i.receiptId).Except(before).ToArray());
            return folderId;
        }

        private string[] Subjects(MailItem[] rows) {
            return rows.Select(i => i.subject).ToArray();
        }

        [Fact]
        public void create_returns_the_new_message_with_a_draft_receipt() {
            MailMessage message = new MailMessage { learningContextId = 1, subject = "create" };
            // Target 12 has no name, and one attachment is passed, to check that both lists come
            // back and that hasAttachments follows the attachment list.
            MessageData data = this.service.create(this.alice, message, new[] { new MessageTarget { personId = 12 } }, new[] { new MailAttachment { attachmentPath = "notes.txt" } });
            Assert.True(data.message.messageId > 0);
            Assert.Equal("alice", data.sender.userName);
            Assert.Equal(12, data.targets.Single().personId);
            Assert.True(data.message.hasAttachments);
            Assert.Equal("notes.txt", data.attachments.Single().attachmentPath);
            // A new message starts as a receipt in the author's Drafts folder, not yet delivered.
            Assert.Equal(this.Folder(this.alice, "Drafts"), data.receipt.folderId);
        }

        [Fact]
        public void update_keeps_the_new_fields_of_the_message() {
            MessageData data = this.Draft("before");
            // The subject and the whole target list are replaced on the returned copy before it is
            // sent back.
            data.message.subject = "after";
            data.targets = new[] { new MessageTarget { personId = 12, name = "Carol Cole" } };
            MessageData updated = this.service.update(this.alice, 1, data);
            Assert.Equal("after", updated.message.subject);
            Assert.Equal(12, updated.targets.Single().personId);
            // Reading back through the draft receipt shows the change was stored, not just echoed
            // by update.
            Assert.Equal("after", this.service.read(this.alice, 1, data.receipt.receiptId).message.subject);
        }

        [Fact]
        public void deliverMail_moves_the_draft_to_Sent_and_gives_the_target_an_unread_receipt() {
            MessageData data = this.Draft("deliver");
            long inbox = this.Folder(this.bob, "Inbox");
            this.service.deliverMail(this.alice, 1, data.receipt.receiptId);
            // The draft's receipt keeps its id through delivery, so finding that id in Sent shows
            // it was moved rather than copied.
            Assert.Contains(this.Rows(this.alice, this.Folder(this.alice, "Sent")), i => i.receiptId == data.receipt.receiptId);
            // Unread rows come back unsorted, in receipt order, so the last one is the receipt
            // this delivery just added to bob's Inbox.
            MailItem row = this.service.getMail(this.bob, 1, inbox, 0, 1000, true, null, false).Last();
            Assert.Equal("deliver", row.subject);
            // dateSent is stamped at delivery; before that it is left at its default value.
            Assert.NotEqual(default(DateTime), row.dateSent);
        }

        [Fact]
        public void listAccounts_lists_the_contexts_of_the_caller() {
            // The contexts come in the order the service holds its members: alice belongs to 1 and
            // 2, bob only to 1.
            Assert.Equal(new long[] { 1, 2 }, this.service.listAccounts(this.alice));
            Assert.Equal(new long[] { 1 }, this.service.listAccounts(this.bob));
        }

        [Fact]
        public void getMailbox_returns_the_callers_mailbox_with_folder_counts() {
            // Two fresh, unread messages in a folder of their own give known counts: 2 unread of
            // 2.
            long folderId = this.BobsFolder("one", "two");
            Mailbox mailbox = this.service.getMailbox(this.bob, 1);
            Assert.Equal("Biology 101", mailbox.contextName);
            Assert.Equal(11, mailbox.person.personId);
            MailFolder folder = mailbox.folders.Single(f => f.folderId == folderId);
            Assert.Equal(2, folder.unreadMessages);
            Assert.Equal(2, folder.totalMessages);
        }

        [Fact]
        public void getMembers_lists_the_members_of_the_context() {
            // The list includes the caller himself, bob, along with the other members of context
            // 1.
            Assert.Equal(new[] { "alice", "bob", "carol" }, this.service.getMembers(this.bob, 1).Select(p => p.userName));
        }

        [Fact]
        public void createFolder_adds_a_folder_to_the_mailbox() {
            MailFolder folder = this.service.createFolder(this.bob, 1, "Projects");
            Assert.Equal("Projects", folder.name);
            Assert.Contains(this.service.getMailbox(this.bob, 1).folders, f => f.folderId == folder.folderId && f.name == "Projects");
        }

        [Fact]
        public void renameFolder_renames_the_folder() {
            long folderId = this.service.createFolder(this.bob, 1, "Old").folderId;
            // The name is checked both in the answer of renameFolder and in a later getMailbox, so
            // the rename must be stored.
            Assert.Equal("New", this.service.renameFolder(this.bob, 1, folderId, "New").name);
            Assert.Equal("New", this.service.getMailbox(this.bob, 1).folders.Single(f => f.folderId == folderId).name);
        }

        [Fact]
        public void deleteFolder_drops_the_folder_and_its_receipts() {
            long folderId = this.BobsFolder("dropped");
            long receiptId = this.Rows(this.bob, folderId).Single().receiptId;
            // The receipt moved into the folder is dropped along with it, so reading it afterwards
            // fails with a fault.
            this.service.deleteFolder(this.bob, 1, folderId);
            Assert.DoesNotContain(this.service.getMailbox(this.bob, 1).folders, f => f.folderId == folderId);
            Assert.Throws<SoapException>(() => this.service.read(this.bob, 1, receiptId));
        }

        [Fact]
        public void getMail_returns_the_rows_of_the_folder() {
            MailItem row = this.Rows(this.bob, this.BobsFolder("row")).Single();
            Assert.Equal("row", row.subject);
            Assert.Equal("Alice Archer", row.senderName);
            // One target named Bob Baker gives that name as targetName and multipleTargets false.
            // A dateRead at its default value marks the row as unread.
            Assert.Equal("Bob Baker", row.targetName);
            Assert.False(row.multipleTargets);
            Assert.Equal(default(DateTime), row.dateRead);
        }

        [Fact]
        public void read_returns_the_message_and_marks_it_read() {
            long folderId = this.BobsFolder("read");
            MessageData data = this.service.read(this.bob, 1, this.Rows(this.bob, folderId).Single().receiptId);
            Assert.Equal("Body of read", data.message.content);
            Assert.Equal("alice", data.sender.userName);
            // Reading the only receipt of the folder brings its unread count from 1 to 0.
            Assert.Equal(0, this.service.getMailbox(this.bob, 1).folders.Single(f => f.folderId == folderId).unreadMessages);
        }

        [Fact]
        public void markUnread_marks_read_receipts_unread() {
            long folderId = this.BobsFolder("unread");
            long receiptId = this.Rows(this.bob, folderId).Single().receiptId;
            // The receipt is read first so that markUnread has a read receipt to turn back; the
            // default dateRead then means unread again.
            this.service.read(this.bob, 1, receiptId);
            this.service.markUnread(this.bob, 1, new[] { receiptId });
            Assert.Equal(default(DateTime), this.Rows(this.bob, folderId).Single().dateRead);
        }

        [Fact]
        public void markAllReceiptsForFolder_marks_every_receipt_as_asked() {
            long folderId = this.BobsFolder("one", "two");
            // With markRead true, every receipt is set read, giving 0 unread of 2. With false,
            // both turn unread again, giving 2 unread.
            MailFolder read = this.service.markAllReceiptsForFolder(this.bob, 1, folderId, true);
            Assert.Equal(0, read.unreadMessages);
            Assert.Equal(2, read.totalMessages);
            Assert.Equal(2, this.service.markAllReceiptsForFolder(this.bob, 1, folderId, false).unreadMessages);
        }

        [Fact]
        public void moveMail_moves_the_receipts_to_the_folder() {
            long from = this.BobsFolder("moved");
            long to = this.service.createFolder(this.bob, 1, "To").folderId;
            long receiptId = this.Rows(this.bob, from).Single().receiptId;
            this.service.moveMail(this.bob, 1, to, new[] { receiptId });
            Assert.Empty(this.Rows(this.bob, from));
            // moveMail keeps the receipt id, so the same id shows up in the target folder and
            // nowhere in the source.
            Assert.Equal(receiptId, this.Rows(this.bob, to).Single().receiptId);
        }

        [Fact]
        public void copyMail_adds_a_receipt_of_the_message_to_the_folder() {
            long from = this.BobsFolder("copied");
            long to = this.service.createFolder(this.bob, 1, "Copies").folderId;
            long receiptId = this.Rows(this.bob, from).Single().receiptId;
            this.service.copyMail(this.bob, 1, to, new[] { receiptId });
            // Copying leaves the original receipt in place and adds a new receipt, with its own
            // id, for the same message.
            Assert.Equal(receiptId, this.Rows(this.bob, from).Single().receiptId);
            MailItem copy = this.Rows(this.bob, to).Single();
            Assert.NotEqual(receiptId, copy.receiptId);
            Assert.Equal("copied", copy.subject);
        }

        [Fact]
        public void deleteMail_removes_the_receipts() {
            long folderId = this.BobsFolder("kept", "deleted");
            MailItem[] rows = this.Rows(this.bob, folderId);
            // Rows keep delivery order, so index 1 is the receipt of "deleted".
            this.service.deleteMail(this.bob, 1, new[] { rows[1].receiptId });
            Assert.Equal(new[] { "kept" }, this.Subjects(this.Rows(this.bob, folderId)));
        }

        [Fact]
        public void getReleaseVersion_answers_the_service_version() {
            Assert.Equal("2.0.0", this.service.getReleaseVersion());
        }

        [Fact]
        public void isCompatibleWith_accepts_the_same_major_version_only() {
            // Only the part before the first dot is compared: "2.1" matches the service's "2.0.0",
            // while "1.0" does not.
            Assert.True(this.service.isCompatibleWith("2.1"));
            Assert.False(this.service.isCompatibleWith("1.0"));
        }

        [Fact]
        public void Begin_and_End_call_the_operation_asynchronously() {
            // BeginlistAccounts returns an IAsyncResult, and EndlistAccounts turns it into the
            // same ids a direct call gives.
            Assert.Equal(new long[] { 1, 2 }, this.service.EndlistAccounts(this.service.BeginlistAccounts(this.alice, null, null)));
        }

        [Fact]
        public void getMail_skips_startIndex_rows_and_keeps_count_rows() {
            long folderId = this.BobsFolder("a", "b", "c");
            // Sorted by subject, the rows are a, b, c; skipping 1 and taking 2 leaves b and c.
            Assert.Equal(new[] { "b", "c" }, this.Subjects(this.service.getMail(this.bob, 1, folderId, 1, 2, false, "subject", false)));
        }

        [Fact]
        public void getMail_keeps_unread_rows_only_and_sorts_in_either_order() {
            long folderId = this.BobsFolder("a", "b", "c");
            // Index 1 of the unsorted rows is "b", the second one delivered, so after reading it
            // only a and c stay unread.
            this.service.read(this.bob, 1, this.Rows(this.bob, folderId)[1].receiptId);
            Assert.Equal(new[] { "a", "c" }, this.Subjects(this.service.getMail(this.bob, 1, folderId, 0, 10, true, "subject", false)));
            // Without unreadOnly, the read row still appears, and descending by subject the order
            // is c, b, a.
            Assert.Equal(new[] { "c", "b", "a" }, this.Subjects(this.service.getMail(this.bob, 1, folderId, 0, 10, false, "subject", true)));
        }

        [Fact]
        public void a_fault_reaches_the_caller_as_a_SoapException() {
            long receiptId = this.Rows(this.bob, this.BobsFolder("bobs")).Single().receiptId;
            // Three faults are checked: an unknown user, bob asking for context 2 where he is no
            // member, and alice reading a receipt that lies in bob's folder.
            Assert.Throws<SoapException>(() => this.service.listAccounts(new SessionVO { userName = "nobody" }));
            Assert.Throws<SoapException>(() => this.service.getMailbox(this.bob, 2));
            Assert.Throws<SoapException>(() => this.service.read(this.alice, 1, receiptId));
        }

        [Fact]
        public void a_fault_of_an_asynchronous_call_surfaces_at_End() {
            // BegingetMailbox must not throw for a context bob is no member of; the fault only
            // comes out at EndgetMailbox.
            IAsyncResult call = this.service.BegingetMailbox(this.bob, 2, null, null);
            Assert.Throws<SoapException>(() => this.service.EndgetMailbox(call));
        }
    }
}
