<%@ WebService Language="C#" Class="RAXWebServiceforSL1.Service1" %>
