// Stand-in for the real mail SOAP service, which can't be had here. It keeps in memory the
// contexts and members read from members.txt, a mailbox per member with the folders Inbox,
// Drafts and Sent, the messages and their receipts, and answers the 18 operations of the
// MailWebService proxy. Host.cs serves it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ContextWebService {
    [WebService(Namespace = MailService.V2)]
    [SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
    public class MailService : WebService {
        private const string V1 = "http://www.zalbevel.com/vista/sdk/mailv1p0";
        private const string V2 = "http://www.zalbevel.com/vista/sdk/mailv2m0p0";

        // One mailbox per member of a context; a folder knows its mailbox, a receipt its folder.
        private static readonly List<Mailbox> Mailboxes = new List<Mailbox>();
        private static readonly List<MailFolder> Folders = new List<MailFolder>();
        private static readonly Dictionary<long, MessageData> Messages = new Dictionary<long, MessageData>();
        private static readonly List<MailReceipt> Receipts = new List<MailReceipt>();
        private static long lastId;

        static MailService() {
            foreach (string line in File.ReadAllLines(Path.Combine(HttpRuntime.AppDomainAppPath, "members.txt"))) {
                string[] f = line.Split(',');
                if (f.Length < 7 || line.StartsWith("#")) {
                    continue;
                }
                Mailbox box = new Mailbox { mailboxId = NextId(), contextId = long.Parse(f[0]), contextName = f[1],
                    person = new PersonData { personId = long.Parse(f[2]), userName = f[3], givenName = f[4], familyName = f[5], email = f[6] } };
                Mailboxes.Add(box);
                foreach (string name in new[] { "Inbox", "Drafts", "Sent" }) {
                    Folders.Add(new MailFolder { folderId = NextId(), name = name, type = name, mailboxId = box.mailboxId });
                }
            }
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("readReturn")]
        public MessageData read(SessionVO session, long contextId, long receiptId) {
            MailReceipt receipt = Receipt(Box(session, contextId), receiptId);
            if (receipt.dateRead == DateTime.MinValue) {
                receipt.dateRead = DateTime.Now;
            }
            return Data(receipt.messageId, receipt);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("updateReturn")]
        public MessageData update(SessionVO session, long contextId, MessageData data) {
            Mailbox box = Box(session, contextId);
            MessageData stored;
            if (!Messages.TryGetValue(data.message.messageId, out stored) || stored.message.learningContextId != contextId
                    || stored.sender.personId != box.person.personId) {
                throw Fault("No message " + data.message.messageId + " of " + session.userName + " in context " + contextId);
            }
            stored.message.subject = data.message.subject;
            stored.message.content = data.message.content;
            stored.message.urgent = data.message.urgent;
            stored.message.format = data.message.format;
            Take(stored, data.targets, data.attachments);
            return Data(stored.message.messageId, Receipts.Find(r => r.messageId == stored.message.messageId && Owns(box, r)));
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("createReturn")]
        public MessageData create(SessionVO session, MailMessage message, MessageTarget[] targets, MailAttachment[] attachments) {
            Mailbox box = Box(session, message.learningContextId);
            message.messageId = NextId();
            message.authorId = box.person.personId;
            MessageData data = new MessageData { message = message, sender = box.person };
            Take(data, targets, attachments);
            Messages[message.messageId] = data;
            MailReceipt receipt = new MailReceipt { receiptId = NextId(), folderId = Folder(box, "Drafts").folderId,
                messageId = message.messageId, dateRead = DateTime.Now, lastUpdated = DateTime.Now };
            Receipts.Add(receipt);
            return Data(message.messageId, receipt);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("listAccountsReturn")]
        public long[] listAccounts(SessionVO session) {
            long[] contextIds = Mailboxes.Where(b => b.person.userName == session.userName).Select(b => b.contextId).ToArray();
            if (contextIds.Length == 0) {
                throw Fault("Unknown user " + session.userName);
            }
            return contextIds;
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("createFolderReturn")]
        public MailFolder createFolder(SessionVO session, long contextId, string name) {
            MailFolder folder = new MailFolder { folderId = NextId(), name = name, type = "User", mailboxId = Box(session, contextId).mailboxId };
            Folders.Add(folder);
            return folder;
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void deleteFolder(SessionVO session, long contextId, long folderId) {
            Folders.Remove(Folder(Box(session, contextId), folderId));
            Receipts.RemoveAll(r => r.folderId == folderId);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void deleteMail(SessionVO session, long contextId, long[] receiptIds) {
            ReceiptsOf(Box(session, contextId), receiptIds).ForEach(r => Receipts.Remove(r));
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("getMailReturn")]
        public MailItem[] getMail(SessionVO session, long contextId, long folderId, int startIndex, int count, bool unreadOnly, string sortPropertyName, bool sortDescending) {
            Folder(Box(session, contextId), folderId);
            IEnumerable<MailItem> items = Receipts.Where(r => r.folderId == folderId && (!unreadOnly || r.dateRead == DateTime.MinValue)).Select(Item);
            FieldInfo field = typeof(MailItem).GetField(sortPropertyName ?? "");
            if (field != null) {
                items = sortDescending ? items.OrderByDescending(i => field.GetValue(i)) : items.OrderBy(i => field.GetValue(i));
            }
            return items.Skip(startIndex).Take(count).ToArray();
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("getMailboxReturn")]
        public Mailbox getMailbox(SessionVO session, long contextId) {
            Mailbox box = Box(session, contextId);
            box.folders = Folders.Where(f => f.mailboxId == box.mailboxId).Select(Counted).ToArray();
            return box;
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void markUnread(SessionVO session, long contextId, long[] receiptIds) {
            ReceiptsOf(Box(session, contextId), receiptIds).ForEach(r => r.dateRead = DateTime.MinValue);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void moveMail(SessionVO session, long contextId, long targetMailFolderId, long[] receiptIds) {
            Mailbox box = Box(session, contextId);
            MailFolder folder = Folder(box, targetMailFolderId);
            ReceiptsOf(box, receiptIds).ForEach(r => r.folderId = folder.folderId);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("renameFolderReturn")]
        public MailFolder renameFolder(SessionVO session, long contextId, long folderId, string name) {
            MailFolder folder = Folder(Box(session, contextId), folderId);
            folder.name = name;
            return Counted(folder);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void deliverMail(SessionVO session, long contextId, long receiptId) {
            Mailbox box = Box(session, contextId);
            MailReceipt receipt = Receipt(box, receiptId);
            MessageData data = Messages[receipt.messageId];
            List<Mailbox> targets = data.targets.Select(t => Mailboxes.Find(b => b.contextId == contextId && b.person.personId == t.personId)
                ?? throw Fault("Person " + t.personId + " is no member of context " + contextId)).ToList();
            data.message.dateSent = DateTime.Now;
            foreach (Mailbox target in targets) {
                Receipts.Add(new MailReceipt { receiptId = NextId(), folderId = Folder(target, "Inbox").folderId,
                    messageId = receipt.messageId, lastUpdated = DateTime.Now });
            }
            receipt.folderId = Folder(box, "Sent").folderId;
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("markAllReceiptsForFolderReturn")]
        public MailFolder markAllReceiptsForFolder(SessionVO session, long contextId, long folderId, bool markRead) {
            MailFolder folder = Folder(Box(session, contextId), folderId);
            foreach (MailReceipt receipt in Receipts.Where(r => r.folderId == folderId)) {
                if (!markRead || receipt.dateRead == DateTime.MinValue) {
                    receipt.dateRead = markRead ? DateTime.Now : DateTime.MinValue;
                }
            }
            return Counted(folder);
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        public void copyMail(SessionVO session, long contextId, long folderId, long[] receiptIds) {
            Mailbox box = Box(session, contextId);
            MailFolder folder = Folder(box, folderId);
            Receipts.AddRange(ReceiptsOf(box, receiptIds).Select(r => new MailReceipt { receiptId = NextId(), folderId = folder.folderId,
                messageId = r.messageId, visibility = r.visibility, dateRead = r.dateRead, lastUpdated = DateTime.Now }).ToList());
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V1, ResponseNamespace = V1)]
        [return: SoapElement("getMembersReturn")]
        public PersonData[] getMembers(SessionVO session, long contextId) {
            Box(session, contextId);
            return Mailboxes.Where(b => b.contextId == contextId).Select(b => b.person).ToArray();
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V2, ResponseNamespace = V2)]
        [return: SoapElement("getReleaseVersionReturn")]
        public string getReleaseVersion() {
            return "2.0.0";
        }

        [WebMethod]
        [SoapRpcMethod("", RequestNamespace = V2, ResponseNamespace = V2)]
        [return: SoapElement("isCompatibleWithReturn")]
        public bool isCompatibleWith(string version) {
            return version.Split('.')[0] == this.getReleaseVersion().Split('.')[0];
        }

        private static long NextId() {
            return ++lastId;
        }

        private static SoapException Fault(string message) {
            return new SoapException(message, SoapException.ClientFaultCode);
        }

        /// <summary>The caller's mailbox in the context; fails for an unknown user or a non-member.</summary>
        private static Mailbox Box(SessionVO session, long contextId) {
            return Mailboxes.Find(b => b.contextId == contextId && b.person.userName == session.userName)
                ?? throw Fault(session.userName + " is no member of context " + contextId);
        }

        private static MailFolder Folder(Mailbox box, long folderId) {
            return Folders.Find(f => f.folderId == folderId && f.mailboxId == box.mailboxId)
                ?? throw Fault("No folder " + folderId + " in mailbox " + box.mailboxId);
        }

        private static MailFolder Folder(Mailbox box, string type) {
            return Folders.Find(f => f.type == type && f.mailboxId == box.mailboxId);
        }

        private static bool Owns(Mailbox box, MailReceipt receipt) {
            return Folders.Exists(f => f.folderId == receipt.folderId && f.mailboxId == box.mailboxId);
        }

        private static MailReceipt Receipt(Mailbox box, long receiptId) {
            return Receipts.Find(r => r.receiptId == receiptId && Owns(box, r))
                ?? throw Fault("No receipt " + receiptId + " in mailbox " + box.mailboxId);
        }

        private static List<MailReceipt> ReceiptsOf(Mailbox box, long[] receiptIds) {
            return receiptIds.Select(id => Receipt(box, id)).ToList();
        }

        private static MailFolder Counted(MailFolder folder) {
            folder.totalMessages = Receipts.Count(r => r.folderId == folder.folderId);
            folder.unreadMessages = Receipts.Count(r => r.folderId == folder.folderId && r.dateRead == DateTime.MinValue);
            return folder;
        }

        /// <summary>Gives new targets and attachments their ids and sets them on the message.</summary>
        private static void Take(MessageData data, MessageTarget[] targets, MailAttachment[] attachments) {
            data.targets = targets ?? new MessageTarget[0];
            data.attachments = attachments ?? new MailAttachment[0];
            foreach (MessageTarget target in data.targets.Where(t => t.targetId == 0)) {
                target.targetId = NextId();
            }
            foreach (MailAttachment attachment in data.attachments.Where(a => a.attachmentId == 0)) {
                attachment.attachmentId = NextId();
            }
            data.message.hasAttachments = data.attachments.Length > 0;
        }

        private static MessageData Data(long messageId, MailReceipt receipt) {
            MessageData data = Messages[messageId];
            return new MessageData { message = data.message, sender = data.sender, targets = data.targets, attachments = data.attachments, receipt = receipt };
        }

        private static MailItem Item(MailReceipt receipt) {
            MessageData data = Messages[receipt.messageId];
            return new MailItem { receiptId = receipt.receiptId, subject = data.message.subject,
                senderName = data.sender.givenName + " " + data.sender.familyName,
                targetName = data.targets.Select(t => t.name).FirstOrDefault(), multipleTargets = data.targets.Length > 1,
                hasAttachments = data.message.hasAttachments, urgent = data.message.urgent, dateSent = data.message.dateSent, dateRead = receipt.dateRead };
        }
    }
}
