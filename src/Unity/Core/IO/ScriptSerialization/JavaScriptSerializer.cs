using Facebook.MiniJSON;

namespace Unity.Core.IO.ScriptSerialization
{
    /// <summary>
    /// Writes strings, numbers and lists of them as JSON, through the Facebook SDK's MiniJSON.
    /// </summary>
    public class JavaScriptSerializer
    {
        public string Serialize(object obj)
        {
            return Json.Serialize(obj);
        }
    }
}
