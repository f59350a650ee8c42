namespace ServiceApplication.SchemaClasses.Compose
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.imaging-vendor.example/imaging/schema/compose")]
    public enum Alignment
    {
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace ServiceApplication.SchemaClasses.Compose
{
    public enum TextPropertiesType : uint
    {
        [LabeledEnum("title")]
        Title,
        [LabeledEnum("subtitle")]
        Subtitle,
        [LabeledEnum("spine")]
        Spine,
        [LabeledEnum("comment")]
        Comment
    }
}
