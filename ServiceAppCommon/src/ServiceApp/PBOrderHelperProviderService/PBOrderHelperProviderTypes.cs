using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ServiceApp.PBOrderHelperProviderService {
    // PBOrderHelperProvider のデータ型 (呼び出し元が使うメンバのみ)

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class pbohCommon {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionID { get; set; }
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class bookEdit {
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class bookEditHistory {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long bookID { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string title { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string productID { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string productName { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public System.DateTime createDate { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public System.DateTime editDate { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string imageURL { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string intermediateURL { get; set; }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool completeFlag { get; set; }
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class deliveryInfo {
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class storeSummary {
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class retailer {
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class additionalOrderParam {
    }

    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    public class PBOrderHelperException {
    }
}
