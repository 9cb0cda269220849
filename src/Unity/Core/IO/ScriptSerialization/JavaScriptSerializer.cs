using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Unity.Core.IO.ScriptSerialization
{
    /// <summary>
    /// Writes strings, numbers and lists of them as JSON.
    /// </summary>
    public class JavaScriptSerializer
    {
        public string Serialize(object obj)
        {
            StringBuilder output = new StringBuilder();
            Write(obj, output);
            return output.ToString();
        }

        private void Write(object obj, StringBuilder output)
        {
            if (obj == null)
            {
                output.Append("null");
            }
            else if (obj is string || obj is char)
            {
                WriteString(obj.ToString(), output);
            }
            else if (obj is IEnumerable)
            {
                output.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)obj)
                {
                    if (!first) output.Append(',');
                    first = false;
                    Write(item, output);
                }
                output.Append(']');
            }
            else
            {
                output.Append(Convert.ToString(obj, CultureInfo.InvariantCulture));
            }
        }

        private static void WriteString(string s, StringBuilder output)
        {
            output.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': output.Append("\\\""); break;
                    case '\\': output.Append("\\\\"); break;
                    case '\n': output.Append("\\n"); break;
                    case '\r': output.Append("\\r"); break;
                    case '\t': output.Append("\\t"); break;
                    default:
                        if (c < ' ') output.Append("\\u").Append(((int)c).ToString("x4"));
                        else output.Append(c);
                        break;
                }
            }
            output.Append('"');
        }
    }
}
