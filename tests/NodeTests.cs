/*
 * Checks, through pre-order walks made by All, that Node.FromJson labels each tree node from its
 * JSON token and tags it with that token, and what it does when handed a value that is not a
 * token.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Allalia.Json.Tests
{
    public class NodeTests
    {
        [Fact]
        public void FromJsonBuildsTreeTaggedWithTokens()
        {
            // The mixed document covers property labels such as "a: 1", "n: " for null, arrays as
            // "b[]" or bare "[]", and objects as "object".
            var doc = (JObject)JsonConvert.DeserializeObject("{\"s\":\"x\",\"a\":1,\"n\":null,\"b\":[2,{\"c\":true},[3]]}");
            TreeNode root = new Node().FromJson("root", doc);

            TreeNode[] nodes = All(root);
            Assert.Equal(new[] { "root", "s: x", "a: 1", "n: ", "b[]", "2", "object", "c: True", "[]", "3" },
                nodes.Select(n => n.Text));
            Assert.Equal(new JToken[] { doc, doc["s"], doc["a"], doc["n"], doc["b"], doc["b"][0], doc["b"][1],
                doc["b"][1]["c"], doc["b"][2], doc["b"][2][0] }, nodes.Select(n => n.Tag));

            // A bare value token at the root is labelled "name: value".
            Assert.Equal("doc: 5", new Node().FromJson("doc", JToken.Parse("5")).Text);
        }

        [Fact]
        public void FromJsonTagsNullAndLeavesOtherTypesUntagged()
        {
            TreeNode empty = new Node().FromJson("doc", JsonConvert.DeserializeObject("null"));
            Assert.Equal("doc", empty.Text);
            Assert.Equal(JTokenType.Null, Assert.IsType<JValue>(empty.Tag).Type);

            // Deserializing a bare number yields a plain number rather than a token, so only the
            // name appears and no tag is set.
            TreeNode plain = new Node().FromJson("doc", JsonConvert.DeserializeObject("5"));
            Assert.Equal("doc", plain.Text);
            Assert.Null(plain.Tag);
        }

        /// <summary>
        /// Parent first, then each child's subtree in order, matching the expected lists.
        /// </summary>
        private static TreeNode[] All(TreeNode node) =>
            new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(All)).ToArray();
    }
}
