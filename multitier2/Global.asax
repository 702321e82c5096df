<%@ Application Codebehind="Global.asax.cs" Inherits="multitier2.Global" Language="C#" %>
