/*
 * XmlSerializer maps each of the five string properties to an element with the same name.
 */
using System.Xml.Serialization;
namespace ZalleTorModel
{
    /// <summary>
    /// The root name is fixed here, so renaming the class leaves the XML unchanged.
    /// </summary>
    [XmlRoot("ModelSpflbm")]
    public class ModelSpflbm
    {
        [XmlElement("Spflbm")]
        public string Spflbm { get; set; }
        [XmlElement("Spflmc")]
        public string Spflmc { get; set; }
        [XmlElement("SpflmcMx")]
        public string SpflmcMx { get; set; }
        [XmlElement("Sl")]
        public string Sl { get; set; }
        [XmlElement("IsHz")]
        public string IsHz { get; set; }
    }
}
