/*
 * Converts a Newtonsoft JSON token tree into a WinForms TreeNode tree by recursion, storing each
 * token in its node's Tag so the tree can be traced back to the JSON.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Allalia.Json
{
    public class Node
    {
        public TreeNode FromJson(string name, object obj)
        {
            TreeNode node = new TreeNode(name);
            if (obj == null)
            {
                node.Tag = JValue.CreateNull();
                return node;
            }

            // Matches the exact runtime type name, so any subclass with a different name falls to
            // default and keeps only the given name, with no Tag set.
            switch (obj.GetType().Name)
            {
                case nameof(JValue):
                    JValue jValObj = (JValue)obj;
                    //属性节点，如：property1: value1
                    string propertyStr = node.Text;
                    //数据列表中的值，如：
                    //"array": [
                    //  "value1",
                    //  "value2"
                    //]
                    string valueStr = jValObj.Parent?.GetType().Name == nameof(JArray)
                                ? jValObj.ToString(CultureInfo.InvariantCulture)
                                : ": " + jValObj.ToString();
                    // For example, key "age" with value 5 gives "age: 5", while an array item gets
                    // an empty name from the caller and has the JArray as parent, so it shows just
                    // "5".
                    node.Text = propertyStr + valueStr;
                    node.Tag = jValObj;
                    break;
                case nameof(JArray):
                    node.Text = name + "[]";
                    node.Tag = obj;
                    foreach (JToken item in (JArray)obj)
                    {
                        // Object elements are labelled "object", and other elements get an empty
                        // name so scalars show only their value.
                        string innerName = item.GetType().Name == nameof(JObject) ? "object" : string.Empty;
                        node.Nodes.Add(FromJson(innerName, item));
                    }
                    break;
                case nameof(JObject):
                    node.Text = name;
                    node.Tag = obj;
                    foreach (KeyValuePair<string, JToken> item in (JObject)obj)
                    {
                        node.Nodes.Add(FromJson(item.Key, item.Value));
                    }
                    break;
                default:
                    break;
            }
            return node;
        }
    }
}
