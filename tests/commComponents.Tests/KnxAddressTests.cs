using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using commComponents;
using Xunit;

namespace commComponents.Tests
{
    public class KnxAddressTests
    {
        [Theory]
        [InlineData("1.2.3", "1/2/3")]
        [InlineData("*31/7/255", "31/7/255")]
        public void ValidAddressesAreNormalised(string input, string expected)
        {
            // The normalised text is returned, while validity comes back through the out flag.
            string result = KnxUtils.IsValidKnxAddress(input, out bool valid, false);

            Assert.True(valid);
            Assert.Equal(expected, result);
        }

        [Theory]
        [InlineData("32/0/0")]
        [InlineData("1/8/0")]
        [InlineData("1/2")]
        [InlineData("a/b/c")]
        public void OutOfRangeOrMalformedAddressesAreRefused(string input)
        {
            KnxUtils.IsValidKnxAddress(input, out bool valid, false);

            Assert.False(valid);
        }

        [Fact]
        public void InterfaceAddressesNeedSecondaryInterfaces()
        {
            try
            {
                // SecondaryInterfacesEnabled is static, so finally puts it back to false for other
                // tests.
                commonDefs.SecondaryInterfacesEnabled = false;
                KnxUtils.IsValidKnxAddress("1/2/3-4", out bool refused, false);
                commonDefs.SecondaryInterfacesEnabled = true;
                // A fourth dotted part becomes the interface suffix after a hyphen.
                string result = KnxUtils.IsValidKnxAddress("1.2.3.4", out bool accepted, false);

                Assert.False(refused);
                Assert.True(accepted);
                Assert.Equal("1/2/3-4", result);
            }
            finally
            {
                commonDefs.SecondaryInterfacesEnabled = false;
            }
        }

        [Fact]
        public void BlankAddressCountsAsValidAndEmpty()
        {
            // Whitespace-only input is valid and comes back empty.
            Assert.Equal(string.Empty, KnxUtils.IsValidKnxAddress("  ", out bool valid, false));
            Assert.True(valid);
        }

        [Fact]
        public void RawAddressPacksMainMiddleSubAndInterface()
        {
            // Sub takes bits 0-7, middle starts at bit 8, main at bit 11 and interface at bit 16:
            // 1/2/3-4 is 262144+2048+512+3 = 264707.
            Assert.Equal((1u << 11) + (2u << 8) + 3u, KnxGroupBase.GetRawAddress("1/2/3"));
            Assert.Equal((4u << 16) + (1u << 11) + (2u << 8) + 3u, KnxGroupBase.GetRawAddress("1/2/3-4"));
        }

        [Fact]
        public void WildcardSubGroupIsMaskedOut()
        {
            // A wildcard field is zero in the raw value and cleared in the mask. Here the low 8
            // bits are cleared, giving 0x00ffff00.
            uint raw = KnxGroupBase.GetRawAddress("1/2/*", out uint mask);

            Assert.Equal((1u << 11) + (2u << 8), raw);
            Assert.Equal(0x00ffff00u, mask);
        }

        [Fact]
        public void WildcardMiddleGroupAndInterfaceMatchAndReplaceOnlyTheirOwnField()
        {
            // A '*' in the replacement keeps that field from the input, so 4/5/6 becomes 2/5/6. A
            // different main group does not match.
            var middleWildcard = new ReplaceLowLevelPattern("4/*/6", "2/*/*");

            Assert.True(middleWildcard.TryReplace(KnxGroupBase.GetRawAddress("4/5/6"), out string replaced));
            Assert.Equal("2/5/6", replaced);
            Assert.False(middleWildcard.Match(KnxGroupBase.GetRawAddress("5/5/6")));
            // An interface wildcard "-*" matches any interface number.
            Assert.True(new ReplaceLowLevelPattern("4/5/6-*", "4/5/6").Match(KnxGroupBase.GetRawAddress("4/5/6-2")));
        }

        [Fact]
        public void LightLevelPointsUseOneByteTelegrams()
        {
            Assert.Equal(KNXTelegramType.ByteUnsigned, KNXObject.fromFunctType(CommunicationObject.ObjFunctionType.rgb_L));
        }

        [Fact]
        public void WithoutAPrimaryTreeAnAddressPickedOnAnInterfaceTabKeepsItsInterface()
        {
            // The node texts give the address fields 1, 2 and 3. The tab's Tag "-2" is added as
            // the interface, giving 1/2/3-2.
            TreeNode iface = new TreeNode("Interface 2") { Tag = "-2" };
            iface.Nodes.Add("1 Lights").Nodes.Add("2 Floor").Nodes.Add("3 Switch");
            // With no primary tree, only the interface tab exists.
            commonDefs.ets_node = null;
            commonDefs.SecondaryInterfacesEnabled = true;
            commonDefs.SecondaryInterfaces = new List<TreeNode> { iface };
            try
            {
                using (KnxEditorETS editor = new KnxEditorETS(new KnxWriteGroup(), null))
                {
                    editor.Show();
                    // The tab's tree is found by the interface node's text.
                    TreeView tree = editor.Controls.Find("Interface 2", true).OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];

                    string address = (string)typeof(KnxEditorETS).GetMethod("GetCurrentAddressFromAddressTextBox", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
                    Assert.Equal("1/2/3-2", address);
                }
            }
            finally
            {
                commonDefs.SecondaryInterfacesEnabled = false;
                commonDefs.SecondaryInterfaces = null;
            }
        }

        [Fact]
        public void AMultisiteEditorShowsAButtonForEachSite()
        {
            // Site key 1 maps to the button named buttonEtsProject1, labelled with the site's
            // name.
            commonDefs.site_ets_node = new Dictionary<int, (string name, TreeNode node)> { { 1, ("Annex", new TreeNode("Annex")) } };
            try
            {
                using (KnxEditorETS editor = new KnxEditorETS(new KnxWriteGroup(), null) { isMultisite = true })
                {
                    editor.Show();

                    Assert.Equal("Annex", editor.Controls.Find("buttonEtsProject1", true).Single().Text);
                }
            }
            finally
            {
                commonDefs.site_ets_node = null;
            }
        }
    }
}
