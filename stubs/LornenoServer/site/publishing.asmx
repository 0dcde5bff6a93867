<%@ WebService Language="C#" Class="Lorneno.Server.Stub.PublishingService" %>
