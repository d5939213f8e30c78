/*
 * Tests the non-visual behaviour of ZALNERO.Common.UI controls and the Serializer of
 * ZALNERO.Common.UI.Logic. It covers TextBox's check against its regular expression, designer
 * defaults matching new controls, XML and font round trips, and ListView sorting on column clicks.
 * Setting is a public type with public fields for the XML round trip.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZALNERO.Common.UI.Logic;

namespace Tests.UI
{
    public class Setting
    {
        public string Name;
        public int Level;
    }

    public class LogicTests
    {
        [Fact]
        public void TextBoxValidatesItsInputAgainstTheRegularExpression()
        {
            var box = new ZALNERO.Common.UI.TextBox { RegularExpression = "^[0-9]+$", Text = "123" };
            // ValidateInput is expected to give 1 when the text matches, 0 when it does not, and
            // -1 when the pattern itself cannot be parsed.
            Assert.Equal(1, box.ValidateInput());
            box.Text = "12a";
            Assert.Equal(0, box.ValidateInput());
            // "([" leaves a group and a character class unclosed, so it is not a valid pattern.
            box.RegularExpression = "([";
            Assert.Equal(-1, box.ValidateInput());
        }

        [Fact]
        public void DesignerDefaultsAreTheValuesOfANewControl()
        {
            var controls = new (Control, string)[]
            {
                (new ZALNERO.Common.UI.GradientForm(), "Angle"), (new ZALNERO.Common.UI.GradientUserControl(), "Angle"),
                (new ZALNERO.Common.UI.ProgressIndicatorEx(), "MaxValue"), (new ZALNERO.Common.UI.Label(), "SubIndicatorItem01"),
                (new ZALNERO.Common.UI.Label(), "SubTextColor"),
            };
            // ShouldSerializeValue false on a new control means the default known to the designer
            // equals the control's starting value; a mismatch would make the designer write the
            // property out. The property name is the failure message.
            foreach (var (control, property) in controls)
                Assert.False(System.ComponentModel.TypeDescriptor.GetProperties(control)[property].ShouldSerializeValue(control), property);
        }

        [Fact]
        public void SerializerRoundTripsObjectsAndFonts()
        {
            var setting = (Setting)Serializer.XmlDeserialize(Serializer.XmlSerialize(new Setting { Name = "gain", Level = 7 }), typeof(Setting));
            Assert.Equal("gain", setting.Name);
            Assert.Equal(7, setting.Level);

            var font = new Font("Tahoma", 9f, FontStyle.Bold);
            Assert.Equal(font, Serializer.ToFont(Serializer.ToString(font)));
            // ToFont is expected to accept semicolons in place of commas as separators.
            Assert.Equal(font, Serializer.ToFont(Serializer.ToString(font).Replace(',', ';')));
        }

        class ListView : ZALNERO.Common.UI.ListView
        {
            /// <summary>
            /// Raises the protected column-click handler as a header click would.
            /// </summary>
            public void ClickColumn(int column) => OnColumnClick(new ColumnClickEventArgs(column));
            public string[] Column(int column) => Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void ListViewColumnClickSortsByThatColumnAndASecondReverses()
        {
            var list = new ListView { View = View.Details, Sorting = SortOrder.Ascending };
            list.Columns.Add("Name");
            list.Columns.Add("Value");
            list.Items.Add(new ListViewItem(new[] { "b", "2" }));
            list.Items.Add(new ListViewItem(new[] { "a", "3" }));
            list.Items.Add(new ListViewItem(new[] { "c", "1" }));

            using (var form = new Form())
            {
                form.Controls.Add(list);
                form.Show();
                // The values are single digits, so text order and numeric order agree. The first
                // click sorts ascending by Value, and the second reverses it.
                list.ClickColumn(1);
                Assert.Equal(new[] { "1", "2", "3" }, list.Column(1));
                list.ClickColumn(1);
                Assert.Equal(new[] { "3", "2", "1" }, list.Column(1));
            }
        }
    }
}
