/*
 * Flattens an object's public, readable instance properties into a name-to-string dictionary,
 * storing null values as empty strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CallaLio.Client.Commons.Utils.Serializer
{
    public class DictionarySerializerHelper
    {
        public static Dictionary<string, string> ObjectToDic(object model)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Type type = model.GetType();

            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            try
            {
                foreach (PropertyInfo p in properties)
                {
                    if (p.CanRead)
                    {
                        // The getter runs twice per property. If any getter or ToString throws,
                        // the loop stops and the entries gathered so far are returned; a null
                        // model throws before the try.
                        dic.Add(p.Name, p.GetValue(model, null) == null ? string.Empty : p.GetValue(model, null).ToString());

                    }
                }
            }
            catch (Exception)
            {
                return dic;
            }
            return dic;//返回 key 为字段名，value为字段值

        }
    }
}
