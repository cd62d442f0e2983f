<%@ WebService Language="C#" Class="Rallelix.StubServer.BusinessService, Rallelix.StubServer" %>
