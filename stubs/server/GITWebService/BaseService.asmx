<%@ WebService Language="C#" Class="Rallelix.StubServer.BaseService, Rallelix.StubServer" %>
