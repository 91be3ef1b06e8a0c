<%@ WebService Language="C#" Class="CADImgSyncService" %>
// Stand-in (see App_Code/CADSyncStore.cs): the download side's SOAP service.
using System.Collections.Generic;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class CADImgSyncService : WebService
{
    [WebMethod]
    public ResponseBase<List<SyncFileInfo>> GetSyncList(string clientId)
    {
        return ResponseBase<List<SyncFileInfo>>.Run(() => CADSyncStore.ToDownload(clientId));
    }

    [WebMethod]
    public ResponseBase<string> SyncAck(SyncFileInfo[] files, string clientId)
    {
        return ResponseBase<string>.Run(() => CADSyncStore.Ack("download", clientId, files));
    }
}
