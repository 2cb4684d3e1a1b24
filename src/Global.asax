<%@ Application Codebehind="Global.asax.cs" Inherits="MRDBmvc.MvcApplication" Language="C#" %>
