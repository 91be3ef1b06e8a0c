<%@ WebService Language="C#" Class="CADSupplierSyncService" %>
// Stand-in (see App_Code/CADSyncStore.cs): the upload side's SOAP service.
using System.Collections.Generic;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class CADSupplierSyncService : WebService
{
    [WebMethod]
    public ResponseBase<List<SyncFileInfo>> GetSyncList(string clientId, SyncFileInfo[] files)
    {
        return ResponseBase<List<SyncFileInfo>>.Run(() => CADSyncStore.ToUpload(clientId, files));
    }

    [WebMethod]
    public ResponseBase<string> SyncAck(SyncFileInfo[] files, string clientId)
    {
        return ResponseBase<string>.Run(() => CADSyncStore.Ack("upload", clientId, files));
    }
}
