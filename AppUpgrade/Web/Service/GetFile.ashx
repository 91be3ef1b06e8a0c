<%@ WebHandler Language="C#" Class="PDAJob.PDAService.Service.GetFile" %>
