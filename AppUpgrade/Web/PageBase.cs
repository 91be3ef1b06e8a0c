/*
 * Base class for the admin pages, giving them shared helpers. OnPreLoad marks every response as
 * already expired, the admin credentials are read from appSettings, Ctl finds a control by id
 * inside the page form, TryParser converts request or field values with a fallback, and Alert
 * writes an inline script that shows a message and can then navigate to another address.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web
{
    public class PageBase : System.Web.UI.Page
    {


        protected override void OnPreLoad(EventArgs e)
        {
            Response.Expires = -1; //去掉客户端缓存

            // The expiry is set before base.OnPreLoad, so it is already in place when the page's
            // load handlers run.
            base.OnPreLoad(e);
        }
        /// <summary>
        /// 管理员用户名(web.config appSettings:AdminUsername)
        /// </summary>
        protected string GetUsername()
        {
            return System.Configuration.ConfigurationManager.AppSettings["AdminUsername"];
        }

        /// <summary>
        /// 管理员密码(web.config appSettings:AdminPassword)
        /// </summary>
        protected string GetPassword()
        {
            return System.Configuration.ConfigurationManager.AppSettings["AdminPassword"];
        }

        /// <summary>
        /// Searches only within Form; returns null when the id is absent or the control is not a T.
        /// </summary>
        protected T Ctl<T>(string id) where T : class
        {
            return Form.FindControl(id) as T;
        }

        /// <summary>
        /// 返回转换后的T类型的值,转换失败返回默认值dValue
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="v"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        protected T TryParser<T>(object v, T dValue)
        {
            if (v == null)
            {
                return dValue;
            }
            // default(T) is null for reference and Nullable types, which selects the TypeConverter
            // branch; value types such as int use Convert.ChangeType instead.
            var tmp = default(T);
            try
            {
                if (tmp == null)
                {
                    System.Type t = typeof(T);
                    System.ComponentModel.TypeConverter obj = System.ComponentModel.TypeDescriptor.GetConverter(t);
                    tmp = (T)obj.ConvertFrom(v);
                }
                else
                {
                    tmp = (T)Convert.ChangeType(v, typeof(T));
                }
            }
            catch
            {
                // Any conversion failure, e.g. "abc" to int, yields dValue instead of throwing.
                tmp = dValue;
            }
            return tmp;
        }

        /// <summary>
        /// Same as the object overload, but also treats an empty string as missing, so
        /// TryParser("", 0) returns 0 without trying to convert.
        /// </summary>
        protected T TryParser<T>(string v, T dValue)
        {

            if (string.IsNullOrEmpty(v))
            {
                return dValue;
            }
            var tmp = default(T);
            try
            {
                if (tmp == null)
                {
                    System.Type t = typeof(T);
                    System.ComponentModel.TypeConverter obj = System.ComponentModel.TypeDescriptor.GetConverter(t);
                    tmp = (T)obj.ConvertFrom(v);
                }
                else
                {
                    tmp = (T)Convert.ChangeType(v, typeof(T));
                }
            }
            catch
            {
                tmp = dValue;
            }
            return tmp;
        }

        protected void Alert(string msg)
        {
            // The message is placed between double quotes inside the script literal.
            var code = "alert(\"" + msg + "\");";
            Response.Write("<script type=\"text/javascript\">" + code + "</script>");
        }

        protected void Alert(string msg, string url)
        {
            // The navigation to url runs after the user dismisses the alert.
            var code = "alert(\"" + msg + "\");location.href='" + url + "';";
            Response.Write("<script type=\"text/javascript\">" + code + "</script>");
        }
    }
}
