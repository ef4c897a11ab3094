<%@ WebService Language="C#" Class="ContextWebService.MailService, MailService" %>
<%-- Stand-in for the real mail service: the class is in MailService.cs. --%>
