/*
 * Stores a control's properties as string attributes of one XML element, integers in invariant
 * culture and enums by name; every Deserialize method falls back to the given default only when
 * the attribute is absent.
 */
using System.Globalization;

namespace DevExpress.XtraReports.Serialization {
    // A control's properties as the attributes of its layout element.
    public class XRSerializer {
        System.Xml.XmlElement element;

        public XRSerializer(System.Xml.XmlElement element) {
            this.element = element;
        }

        public void SerializeString(string name, string value) {
            element.SetAttribute(name, value);
        }
        public void SerializeInteger(string name, int value) {
            SerializeString(name, value.ToString(CultureInfo.InvariantCulture));
        }
        public void SerializeEnum(string name, System.Enum value) {
            SerializeString(name, value.ToString());
        }

        public string DeserializeString(string name, string defaultValue) {
            return element.HasAttribute(name) ? element.GetAttribute(name) : defaultValue;
        }
        public int DeserializeInteger(string name, int defaultValue) {
            // The default goes through the same string path; an attribute that is present but
            // empty or not an integer makes int.Parse throw FormatException.
            return int.Parse(DeserializeString(name, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }
        public object DeserializeEnum(string name, System.Type enumType, object defaultValue) {
            // A value that matches no named member serializes as its number, such as "64", and
            // Enum.Parse reads that back too; an empty attribute throws ArgumentException.
            return System.Enum.Parse(enumType, DeserializeString(name, defaultValue.ToString()));
        }
    }
}
