namespace Dradatia.Applications.AMBILLeasyReader {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/AppConfiguration.xsd")]
    public enum AppSettingsDetectMode {

        /// <remarks/>
        Automatic,

        /// <remarks/>
        DeviceSelect,

        /// <remarks/>
        Manual,
    }
}
