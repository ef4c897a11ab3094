// Prints the caller's accounts and the folders of its first mailbox, sends a message to another
// member of that context and prints the Sent folder.
// Usage: mono example/bin/Example.exe URL USERNAME
using System;
using System.Linq;

namespace ContextWebService {
    public class Example {
        public static void Main(string[] args) {
            MailWebService service = new MailWebService(args[0]);
            SessionVO session = new SessionVO { userName = args[1] };
            // The returned ids are contexts; the first one is used as the context for every later
            // call.
            long[] accounts = service.listAccounts(session);
            Console.WriteLine("Accounts: " + string.Join(", ", accounts));
            Mailbox mailbox = service.getMailbox(session, accounts[0]);
            Console.WriteLine("Folders of " + mailbox.contextName + ":");
            foreach (MailFolder folder in mailbox.folders) {
                Console.WriteLine("  " + folder.name + ": " + folder.unreadMessages + " unread of " + folder.totalMessages);
            }
            // First throws InvalidOperationException when the caller is the only member of the
            // context.
            PersonData to = service.getMembers(session, accounts[0]).First(p => p.userName != session.userName);
            MailMessage message = new MailMessage { learningContextId = accounts[0], subject = "Hello " + to.givenName, content = "Sent by the example.", format = "text" };
            // create gives back a draft; its receipt id is what deliverMail takes next.
            MessageData draft = service.create(session, message, new[] { new MessageTarget { personId = to.personId, name = to.givenName + " " + to.familyName } }, new MailAttachment[0]);
            service.deliverMail(session, accounts[0], draft.receipt.receiptId);
            Console.WriteLine("Sent message " + draft.message.messageId + " to " + to.userName + ". Sent folder:");
            // Folder ids come from the mailbox fetched before sending; First throws if no folder
            // is named Sent.
            long sent = mailbox.folders.First(f => f.name == "Sent").folderId;
            // Asks for up to 20 rows from index 0, read or unread, ordered by dateSent with the
            // newest first.
            foreach (MailItem item in service.getMail(session, accounts[0], sent, 0, 20, false, "dateSent", true)) {
                Console.WriteLine("  " + item.receiptId + "  " + item.dateSent + "  to " + item.targetName + ": " + item.subject);
            }
        }
    }
}
