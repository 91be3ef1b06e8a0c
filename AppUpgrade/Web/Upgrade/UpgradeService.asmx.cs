/*
 * Web service that upgrade clients call to list software, list versions, find the latest version
 * code, fetch one version record and list the files of a version. Each method opens its own
 * short-lived context, wraps the result in a ResponseBase, and turns any exception into Code -1
 * with the message in Msg rather than a SOAP fault; Code 0 means success. The latest version is
 * chosen the same way everywhere: highest VersionCode, with ties broken by the highest RecId.
 * GetSoftFiles first resolves the version number, then hands it to AppSyncMgr to build the file
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using AppUpgrade.Web.EFModel;
using EvnoVan.Upgrade;
using EvnoVan.Upgrade.Model;

namespace AppUpgrade.Web.Upgrade
{
    /// <summary>
    /// 软件升级服务
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UpgradeService : System.Web.Services.WebService
    {

        /// <summary>
        /// 获取软件列表
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public ResponseBase<List<Base_Soft>> GetSoftList()
        {
            var rsp = new ResponseBase<List<Base_Soft>>();
            try
            {
                using (var ctx = EFModel.DBCtx.GetCtx())
                {
                    // ToList runs the query inside the using block, so the list is complete before
                    // the context is disposed.
                    rsp.Model = ctx.Base_Soft.ToList();
                }
                rsp.Code = 0;
            }
            catch (Exception ex)
            {
                rsp.Code = -1;
                rsp.Msg = ex.Message;
            }
            return rsp;
        }

        [WebMethod]
        /// <summary>
        /// 获取软件所有版本
        /// </summary>
        /// <param name="softId"></param>
        /// <returns></returns>
        public ResponseBase<List<Base_SoftVersion>> GetSoftVers(int softId)
        {
            var rsp = new ResponseBase<List<Base_SoftVersion>>();
            try
            {
                using (var ctx = EFModel.DBCtx.GetCtx())
                {
                    // An unknown softId gives an empty list with Code 0, not an error.
                    rsp.Model = ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId).ToList();
                }
                rsp.Code = 0;
            }
            catch (Exception ex)
            {
                rsp.Code = -1;
                rsp.Msg = ex.Message;
            }
            return rsp;
        }

        [WebMethod]
        /// <summary>
        /// 获取最新软件版本代码
        /// </summary>
        /// <param name="softId"></param>
        /// <returns></returns>
        public ResponseBase<int> GetLastVersionCode(int softId)
        {
            //首先先检测该软件是否已经存在
            var rsp = new ResponseBase<int>();
            try
            {
                using (var ctx = EFModel.DBCtx.GetCtx())
                {
                    // FirstOrDefault returns null when the software has no version rows.
                    var soft = ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId)
                        .OrderByDescending(ent => ent.VersionCode).ThenByDescending(ent => ent.RecId).Take(1)
                        .FirstOrDefault();
                    // No versions is reported as Model -1 with Code 0, so callers must check the
                    // value as well as the code.
                    if (soft == null)
                        rsp.Model = -1;
                    else
                        rsp.Model = soft.VersionCode.Value;
                }
                rsp.Code = 0;
            }
            catch (Exception ex)
            {
                rsp.Code = -1;
                rsp.Msg = ex.Message;
            }
            return rsp;
        }

        /// <summary>
        /// 获取指定版本,versionCode小于等于0时,表示返回当前最新版本
        /// </summary>
        /// <param name="softId"></param>
        /// <returns></returns>
        [WebMethod]
        public ResponseBase<Base_SoftVersion> GetSoft(int softId, int versionCode)
        {
            var rsp = new ResponseBase<Base_SoftVersion>();
            try
            {
                using (var ctx = EFModel.DBCtx.GetCtx())
                {
                    var query = ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId);
                    // A versionCode of 0 or less skips this filter, so the ordering below picks
                    // the latest version; a positive code narrows to that version, and the
                    // ordering then picks the highest RecId if the code appears more than once.
                    if (versionCode > 0)
                    {
                        query = query.Where(ent => ent.VersionCode == versionCode);
                    }
                    query = query.OrderByDescending(ent => ent.VersionCode).ThenByDescending(ent => ent.RecId).Take(1);
                    var soft = query.FirstOrDefault();
                    if (soft == null)
                    {
                        // Thrown inside the try, so the caller receives Code -1 with this message.
                        throw new Exception("未找到该软件!");
                    }
                    rsp.Model = soft;
                }
                rsp.Code = 0;
            }
            catch (Exception ex)
            {
                rsp.Code = -1;
                rsp.Msg = ex.Message;
            }
            return rsp;
        }

        /// <summary>
        /// 获取软件指定版本的所有文件列表,与Md5对比
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="versionCode">小于等于0时,返回当前最新版本的文件列表</param>
        /// <returns></returns>
        [WebMethod]
        public ResponseBase<List<AppSyncItem>> GetSoftFiles(int softId, int versionCode)
        {
            var rsp = new ResponseBase<List<AppSyncItem>>();
            try
            {
                var realVer = 0;
                // A positive code is used as given without checking the database; only 0 or less
                // triggers the lookup of the latest version.
                if (versionCode > 0)
                {
                    realVer = versionCode;
                }
                else
                {
                    //默认返回最新版本
                    using (var ctx = EFModel.DBCtx.GetCtx())
                    {
                        var softVer = ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId).OrderByDescending(ent => ent.VersionCode).ThenByDescending(ent => ent.RecId).Take(1).FirstOrDefault();
                        if (softVer == null) throw new Exception("指定的软件不存在!");
                        realVer = softVer.VersionCode.Value;
                    }
                }
                // Receives the resolved version, e.g. versionCode 0 with version 7 as the latest
                // builds the list for version 7.
                var mgr = new AppSyncMgr(softId, realVer);
                rsp.Model = mgr.GetList();
                rsp.Code = 0;
            }
            catch (Exception ex)
            {
                rsp.Code = -1;
                rsp.Msg = ex.Message;
            }
            return rsp;
        }

    }
}
