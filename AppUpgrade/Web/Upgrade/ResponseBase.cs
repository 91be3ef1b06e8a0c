/*
 * Generic reply envelope that pairs a numeric code and a message with a typed payload of any type
 * T.
 */
using System;
using System.Web;

namespace AppUpgrade.Web.Upgrade
{
    public class ResponseBase<T>
    {
        public int Code
        {
            get;
            set;
        }

        public String Msg
        {
            get;
            set;
        }

        public T Model
        {
            get;
            set;
        }
    }
}
