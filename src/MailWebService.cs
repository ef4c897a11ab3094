/*
 * Client-side proxy for a SOAP RPC mail service. Each operation packs its arguments into one
 * request through the SoapHttpClientProtocol base class, then casts the first item of the reply
 * array back to a typed result. Most operations come in three forms: a blocking call built on
 * Invoke, and a Begin/End pair where the End method must receive the IAsyncResult its Begin
 * returned. The plain classes after the proxy are the data contracts, and the serializer maps
 * their public fields to SOAP-encoded elements of the same names. Every mailbox operation takes a
 * SessionVO first, and ids in returned objects, such as MailItem.receiptId and
 * MailFolder.folderId, have the names and types later calls take.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ContextWebService {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. The binding attribute names
    /// the SOAP binding the proxy targets. SoapInclude registers MailItem, MessageTarget and
    /// MailAttachment with the serializer, so arrays of them, as passed to create or returned by
    /// getMail, can be encoded and decoded.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MailSoapBinding", Namespace="http://www.zalbevel.com/vista/sdk/mailv2m0p0")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(MailItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(MessageTarget))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(MailAttachment))]
    public class MailWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The constructor sets no default address, so every call goes to the url given here. It is
        /// held in the inherited Url property and can be reassigned before later calls. Timeout,
        /// credentials and other settings keep the base class defaults.
        /// </summary>
        public MailWebService(string url) {
            this.Url = url;
        }

        /// <summary>
        /// The call is sent RPC-style with SOAP encoding, and its request and response wrappers use
        /// the namespace shown. The return attribute tells the serializer to take the result from
        /// the readReturn element of the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("readReturn")]
        public MessageData read(SessionVO session, long contextId, long receiptId) {
            // Invoke serializes the arguments in this order under the operation name read, posts
            // them to Url and blocks until the reply is parsed. A SOAP fault from the service is
            // thrown here as an exception rather than returned.
            object[] results = this.Invoke("read", new object[] {
                        session,
                        contextId,
                        receiptId});
            // The return value is the first element of the results array. Out or ref parameters
            // would follow it, and this operation has none.
            return ((MessageData)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking. The callback runs when the reply arrives, and
        /// asyncState is handed back through the IAsyncResult for the caller's own use.
        /// </summary>
        public System.IAsyncResult Beginread(SessionVO session, long contextId, long receiptId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("read", new object[] {
                        session,
                        contextId,
                        receiptId}, callback, asyncState);
        }

        /// <summary>
        /// Needs the IAsyncResult from Beginread. It waits if the request has not finished, and a
        /// fault returned by the service is thrown here, not in Beginread.
        /// </summary>
        public MessageData Endread(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageData)(results[0]));
        }

        /// <summary>
        /// Sends a whole MessageData under one context. The reply is deserialized into a new
        /// MessageData distinct from data, so callers should use the returned object rather than
        /// expect data to change.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateReturn")]
        public MessageData update(SessionVO session, long contextId, MessageData data) {
            object[] results = this.Invoke("update", new object[] {
                        session,
                        contextId,
                        data});
            return ((MessageData)(results[0]));
        }

        public System.IAsyncResult Beginupdate(SessionVO session, long contextId, MessageData data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("update", new object[] {
                        session,
                        contextId,
                        data}, callback, asyncState);
        }

        public MessageData Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageData)(results[0]));
        }

        /// <summary>
        /// Takes the message, its recipients and its attachments as separate arguments, where
        /// update takes them bundled in MessageData. There is no contextId parameter; MailMessage
        /// carries its own learningContextId field. The two arrays are encoded with the element
        /// types registered by SoapInclude on the class.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("createReturn")]
        public MessageData create(SessionVO session, MailMessage message, MessageTarget[] targets, MailAttachment[] attachments) {
            object[] results = this.Invoke("create", new object[] {
                        session,
                        message,
                        targets,
                        attachments});
            return ((MessageData)(results[0]));
        }

        public System.IAsyncResult Begincreate(SessionVO session, MailMessage message, MessageTarget[] targets, MailAttachment[] attachments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("create", new object[] {
                        session,
                        message,
                        targets,
                        attachments}, callback, asyncState);
        }

        public MessageData Endcreate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageData)(results[0]));
        }

        /// <summary>
        /// Sends only the session. The reply is a bare array of long values whose contents and
        /// order are decided entirely by the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("listAccountsReturn")]
        public long[] listAccounts(SessionVO session) {
            object[] results = this.Invoke("listAccounts", new object[] {
                        session});
            return ((long[])(results[0]));
        }

        /// <summary>
        /// The callback receives the same IAsyncResult that EndlistAccounts needs to collect the
        /// array.
        /// </summary>
        public System.IAsyncResult BeginlistAccounts(SessionVO session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listAccounts", new object[] {
                        session}, callback, asyncState);
        }

        public long[] EndlistAccounts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }

        /// <summary>
        /// Returns the new folder as a MailFolder. Its folderId has the name and type that
        /// deleteFolder, renameFolder, getMail and markAllReceiptsForFolder take.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("createFolderReturn")]
        public MailFolder createFolder(SessionVO session, long contextId, string name) {
            object[] results = this.Invoke("createFolder", new object[] {
                        session,
                        contextId,
                        name});
            return ((MailFolder)(results[0]));
        }

        public System.IAsyncResult BegincreateFolder(SessionVO session, long contextId, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createFolder", new object[] {
                        session,
                        contextId,
                        name}, callback, asyncState);
        }

        public MailFolder EndcreateFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MailFolder)(results[0]));
        }

        /// <summary>
        /// Has no return element because the operation is void. Invoke still waits for the reply,
        /// so a fault is thrown even though no value comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void deleteFolder(SessionVO session, long contextId, long folderId) {
            this.Invoke("deleteFolder", new object[] {
                        session,
                        contextId,
                        folderId});
        }

        public System.IAsyncResult BegindeleteFolder(SessionVO session, long contextId, long folderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteFolder", new object[] {
                        session,
                        contextId,
                        folderId}, callback, asyncState);
        }

        /// <summary>
        /// Must still be called for a void operation, since this is where completion is awaited and
        /// any fault surfaces.
        /// </summary>
        public void EnddeleteFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// receiptIds goes as one array, so many receipts are handled in a single request. The
        /// proxy passes it as given, with no local check of its length or contents.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void deleteMail(SessionVO session, long contextId, long[] receiptIds) {
            this.Invoke("deleteMail", new object[] {
                        session,
                        contextId,
                        receiptIds});
        }

        public System.IAsyncResult BegindeleteMail(SessionVO session, long contextId, long[] receiptIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteMail", new object[] {
                        session,
                        contextId,
                        receiptIds}, callback, asyncState);
        }

        public void EnddeleteMail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The paging, filter and sort values are only passed along; the proxy applies none of
        /// them, so their meaning is the service's. All eight values are sent positionally in the
        /// order of this signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMailReturn")]
        public MailItem[] getMail(SessionVO session, long contextId, long folderId, int startIndex, int count, bool unreadOnly, string sortPropertyName, bool sortDescending) {
            object[] results = this.Invoke("getMail", new object[] {
                        session,
                        contextId,
                        folderId,
                        startIndex,
                        count,
                        unreadOnly,
                        sortPropertyName,
                        sortDescending});
            // The reply is an array of MailItem summaries rather than full MessageData. Each
            // item's receiptId has the name and type that read takes.
            return ((MailItem[])(results[0]));
        }

        /// <summary>
        /// Arguments go in the same order as getMail, followed by callback and asyncState, which
        /// are not sent to the service.
        /// </summary>
        public System.IAsyncResult BegingetMail(SessionVO session, long contextId, long folderId, int startIndex, int count, bool unreadOnly, string sortPropertyName, bool sortDescending, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMail", new object[] {
                        session,
                        contextId,
                        folderId,
                        startIndex,
                        count,
                        unreadOnly,
                        sortPropertyName,
                        sortDescending}, callback, asyncState);
        }

        public MailItem[] EndgetMail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MailItem[])(results[0]));
        }

        /// <summary>
        /// Returns one Mailbox that holds its folders array and owner PersonData in a single reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMailboxReturn")]
        public Mailbox getMailbox(SessionVO session, long contextId) {
            object[] results = this.Invoke("getMailbox", new object[] {
                        session,
                        contextId});
            return ((Mailbox)(results[0]));
        }

        public System.IAsyncResult BegingetMailbox(SessionVO session, long contextId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMailbox", new object[] {
                        session,
                        contextId}, callback, asyncState);
        }

        public Mailbox EndgetMailbox(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Mailbox)(results[0]));
        }

        /// <summary>
        /// Like deleteMail, takes receipt ids as one array in a single request and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void markUnread(SessionVO session, long contextId, long[] receiptIds) {
            this.Invoke("markUnread", new object[] {
                        session,
                        contextId,
                        receiptIds});
        }

        public System.IAsyncResult BeginmarkUnread(SessionVO session, long contextId, long[] receiptIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("markUnread", new object[] {
                        session,
                        contextId,
                        receiptIds}, callback, asyncState);
        }

        public void EndmarkUnread(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Invoke matches the array values to this signature's parameters by position, so
        /// targetMailFolderId must stay before receiptIds. copyMail has the same shape, but its
        /// folder parameter is named folderId, and that is the element name sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void moveMail(SessionVO session, long contextId, long targetMailFolderId, long[] receiptIds) {
            this.Invoke("moveMail", new object[] {
                        session,
                        contextId,
                        targetMailFolderId,
                        receiptIds});
        }

        public System.IAsyncResult BeginmoveMail(SessionVO session, long contextId, long targetMailFolderId, long[] receiptIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("moveMail", new object[] {
                        session,
                        contextId,
                        targetMailFolderId,
                        receiptIds}, callback, asyncState);
        }

        public void EndmoveMail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Returns the folder as the service reports it after the rename.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("renameFolderReturn")]
        public MailFolder renameFolder(SessionVO session, long contextId, long folderId, string name) {
            object[] results = this.Invoke("renameFolder", new object[] {
                        session,
                        contextId,
                        folderId,
                        name});
            return ((MailFolder)(results[0]));
        }

        public System.IAsyncResult BeginrenameFolder(SessionVO session, long contextId, long folderId, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("renameFolder", new object[] {
                        session,
                        contextId,
                        folderId,
                        name}, callback, asyncState);
        }

        public MailFolder EndrenameFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MailFolder)(results[0]));
        }

        /// <summary>
        /// Acts on a single receiptId, unlike the receipt operations that take arrays.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void deliverMail(SessionVO session, long contextId, long receiptId) {
            this.Invoke("deliverMail", new object[] {
                        session,
                        contextId,
                        receiptId});
        }

        public System.IAsyncResult BegindeliverMail(SessionVO session, long contextId, long receiptId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deliverMail", new object[] {
                        session,
                        contextId,
                        receiptId}, callback, asyncState);
        }

        public void EnddeliverMail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// markRead chooses the direction applied to the folder's receipts. The returned MailFolder
        /// carries unreadMessages and totalMessages as the service reports them after the change.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("markAllReceiptsForFolderReturn")]
        public MailFolder markAllReceiptsForFolder(SessionVO session, long contextId, long folderId, bool markRead) {
            object[] results = this.Invoke("markAllReceiptsForFolder", new object[] {
                        session,
                        contextId,
                        folderId,
                        markRead});
            return ((MailFolder)(results[0]));
        }

        public System.IAsyncResult BeginmarkAllReceiptsForFolder(SessionVO session, long contextId, long folderId, bool markRead, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("markAllReceiptsForFolder", new object[] {
                        session,
                        contextId,
                        folderId,
                        markRead}, callback, asyncState);
        }

        public MailFolder EndmarkAllReceiptsForFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MailFolder)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        public void copyMail(SessionVO session, long contextId, long folderId, long[] receiptIds) {
            this.Invoke("copyMail", new object[] {
                        session,
                        contextId,
                        folderId,
                        receiptIds});
        }

        public System.IAsyncResult BegincopyMail(SessionVO session, long contextId, long folderId, long[] receiptIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("copyMail", new object[] {
                        session,
                        contextId,
                        folderId,
                        receiptIds}, callback, asyncState);
        }

        public void EndcopyMail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Returns PersonData records for a context. The same type is used for Mailbox.person and
        /// MessageData.sender.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv1p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMembersReturn")]
        public PersonData[] getMembers(SessionVO session, long contextId) {
            object[] results = this.Invoke("getMembers", new object[] {
                        session,
                        contextId});
            return ((PersonData[])(results[0]));
        }

        public System.IAsyncResult BegingetMembers(SessionVO session, long contextId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMembers", new object[] {
                        session,
                        contextId}, callback, asyncState);
        }

        public PersonData[] EndgetMembers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PersonData[])(results[0]));
        }

        /// <summary>
        /// This operation and isCompatibleWith take no session. They use the namespace named on the
        /// class binding, not the one used by the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv2m0p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv2m0p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReleaseVersionReturn")]
        public string getReleaseVersion() {
            // An empty argument array sends a request with no parameters.
            object[] results = this.Invoke("getReleaseVersion", new object[0]);
            return ((string)(results[0]));
        }

        public System.IAsyncResult BegingetReleaseVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getReleaseVersion", new object[0], callback, asyncState);
        }

        public string EndgetReleaseVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// The proxy itself never calls this before other operations, so any compatibility check is
        /// up to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.zalbevel.com/vista/sdk/mailv2m0p0", ResponseNamespace="http://www.zalbevel.com/vista/sdk/mailv2m0p0")]
        [return: System.Xml.Serialization.SoapElementAttribute("isCompatibleWithReturn")]
        public bool isCompatibleWith(string version) {
            object[] results = this.Invoke("isCompatibleWith", new object[] {
                        version});
            // The cast unboxes results[0] into a bool.
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginisCompatibleWith(string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isCompatibleWith", new object[] {
                        version}, callback, asyncState);
        }

        public bool EndisCompatibleWith(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
    
    /// <summary>
    /// Filled from getMailbox. The serializer matches each public field to an element of the same
    /// name under this SoapType, so renaming a field changes what is read from the wire.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("Mailbox", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class Mailbox {
        public bool hasTemplate;
        
        public long contextId;
        
        public PersonData person;
        
        public bool forwardingEnabled;
        
        /// <summary>
        /// Stays null if the reply omits the element.
        /// </summary>
        public MailFolder[] folders;
        
        public string contextName;
        
        public long mailboxId;
    }
    
    /// <summary>
    /// Used for Mailbox.person, MessageData.sender and the getMembers result.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("PersonData", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class PersonData {
        public string familyName;
        
        public string givenName;
        
        public string email;
        
        public long personId;
        
        public string userName;
    }
    
    /// <summary>
    /// Returned by createFolder, renameFolder and markAllReceiptsForFolder, and held in
    /// Mailbox.folders.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MailFolder", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MailFolder {
        public long folderId;
        
        /// <summary>
        /// An int, so it cannot be null; if the reply leaves it out, it stays 0.
        /// </summary>
        public int unreadMessages;
        
        public string name;
        
        /// <summary>
        /// A plain string; the proxy defines no set of allowed values.
        /// </summary>
        public string type;
        
        public int totalMessages;
        
        public long mailboxId;
    }
    
    /// <summary>
    /// A summary row returned by getMail. It has no body and no recipient list.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MailItem", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MailItem {
        public long receiptId;
        
        public bool multipleTargets;
        
        /// <summary>
        /// DateTime is a value type, so this cannot hold null; an absent value leaves
        /// default(DateTime).
        /// </summary>
        public System.DateTime dateSent;
        
        public string targetName;
        
        public bool hasAttachments;
        
        public string subject;
        
        public bool urgent;
        
        /// <summary>
        /// Like dateSent, this cannot be null, and it keeps default(DateTime) when the reply leaves
        /// it out.
        /// </summary>
        public System.DateTime dateRead;
        
        public string senderName;
    }
    
    /// <summary>
    /// The body and header of one message, passed to create and nested in MessageData.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MailMessage", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MailMessage {
        public System.DateTime dateSent;
        
        public bool hasAttachments;
        
        /// <summary>
        /// Carries the context for create, which has no separate contextId parameter.
        /// </summary>
        public long learningContextId;
        
        public string content;
        
        public long messageId;
        
        public long authorId;
        
        public string subject;
        
        public bool urgent;
        
        /// <summary>
        /// A free string, so how content is to be read is left to the service and the caller.
        /// </summary>
        public string format;
    }
    
    /// <summary>
    /// Per-recipient state of a message, reached through MessageData.receipt. Its receiptId and
    /// folderId have the names and types of the ids taken by read, moveMail and deleteMail.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MailReceipt", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MailReceipt {
        public string visibility;
        
        public long folderId;
        
        public long messageId;
        
        public long receiptId;
        
        public System.DateTime dateRead;
        
        public System.DateTime lastUpdated;
    }
    
    /// <summary>
    /// One recipient entry. It is registered by SoapInclude on the proxy class, so the targets
    /// arrays in create and MessageData can be serialized.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MessageTarget", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MessageTarget {
        public string visibility;
        
        public long targetId;
        
        public string name;
        
        public string type;
        
        public long personId;
    }
    
    /// <summary>
    /// Describes an attachment by path, content type and character set. These fields are all the
    /// proxy sends for it; it carries no byte content.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MailAttachment", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MailAttachment {
        public string characterSet;
        
        public string attachmentPath;
        
        public long attachmentId;
        
        public bool relocated;
        
        public string contentType;
    }
    
    /// <summary>
    /// The full message bundle returned by read, update and create, and sent to update. Each part
    /// stays null when the reply omits it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("MessageData", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class MessageData {
        public MailAttachment[] attachments;
        
        public MessageTarget[] targets;
        
        public MailReceipt receipt;
        
        public PersonData sender;
        
        public MailMessage message;
    }
    
    /// <summary>
    /// The session that each call sends. The caller fills in userName, which tells the service
    /// whose mailbox the call works on.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("SessionVO", "http://www.zalbevel.com/vista/sdk/mailv1p0")]
    public class SessionVO {
        /// <summary>
        /// The only field serialized for the session. The proxy sends it as set, with no check.
        /// </summary>
        public string userName;
    }
}
