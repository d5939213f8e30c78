/*
 * Checks XmlValidator on files and on objects against a schema that declares an Item element
 * holding Name as a string and Count as an int. Write puts each text into a new temporary file and
 * returns its path for the validator. The tests cover a valid file, a type error reported by
 * GetErrors, and a later validator starting without errors. They also cover fragments built from
 * objects, from an object with a missing field, from null, and checked against a file that is not
 * a schema.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZALNERO.Common.XmlTools;

namespace Tests.Common
{
    /// <summary>
    /// Its public fields match the Name and Count elements of the schema.
    /// </summary>
    public class Item
    {
        public string Name;
        public int Count;
    }

    public class XmlValidatorTests
    {
        const string Schema =
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>" +
            "<xs:element name='Item'><xs:complexType><xs:sequence>" +
            "<xs:element name='Name' type='xs:string'/><xs:element name='Count' type='xs:int'/>" +
            "</xs:sequence></xs:complexType></xs:element></xs:schema>";

        static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void FileIsCheckedAgainstItsSchema()
        {
            string schema = Write(Schema);
            Assert.True(new XmlValidator(Write("<Item><Name>a</Name><Count>3</Count></Item>"), schema).Validate());

            var invalid = new XmlValidator(Write("<Item><Name>a</Name><Count>three</Count></Item>"), schema);
            Assert.False(invalid.Validate());
            // "three" is not an int, so an error mentioning Count is expected.
            Assert.Contains(invalid.GetErrors().Cast<string>(), error => error.Contains("Count"));

            // A new validator after a failing one must report no errors, so errors are not
            // expected to carry over between instances.
            var next = new XmlValidator(Write("<Item><Name>b</Name><Count>4</Count></Item>"), schema);
            Assert.True(next.Validate());
            Assert.Empty(next.GetErrors());
        }

        [Fact]
        public void FragmentOfSerializedObjectIsChecked()
        {
            string schema = Write(Schema);
            Assert.True(XmlValidator.ValidateFragment(new Item { Name = "a", Count = 3 }, schema));
            // With Name left null the test expects the Name element to be missing, which the
            // schema's sequence does not allow.
            Assert.False(XmlValidator.ValidateFragment(new Item { Count = 3 }, schema));
            Assert.False(XmlValidator.ValidateFragment(null, schema));
            // A schema file that is not XML is expected to give false rather than an exception.
            Assert.False(XmlValidator.ValidateFragment(new Item { Name = "a", Count = 3 }, Write("not a schema")));
        }
    }
}
