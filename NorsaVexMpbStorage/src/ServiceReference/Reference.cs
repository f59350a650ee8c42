/*
 * WCF client for a SOAP service named Wipe. WipeClient wraps each request object in a one-member
 * message, sends it over the ClientBase channel and returns the response's single result member,
 * so callers deal only with the data types. Requests carry sessionID and wipeVersion fields, the
 * same names TSession holds. All messages and types use XmlSerializer, and each type's namespace
 * is held once in WipeNs.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace NorsaVex.MpbStorage.ServiceReference
{
    /// <summary>
    /// WIPE サービス参照 (呼び出す操作とデータ型のみ。要素はアルファベット順、非修飾。Mono は操作ごとの XmlSerializerFormat のみ見る)
    /// </summary>
    [ServiceContract(Namespace = WipeNs.Types, ConfigurationName = "ServiceReference.Wipe")]
    public interface Wipe
    {
        /// <summary>
        /// An empty Action sends an empty SOAP action, and ReplyAction "*" accepts a reply with any
        /// action. XmlSerializerFormat makes the XmlElement and XmlType attributes below govern the
        /// wire format.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        startSessionResponse startSession(startSession request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        closeSessionResponse closeSession(closeSession request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        loginResponse login(login request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetItemContentResponse soGetItemContent(soGetItemContent request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetItemDataResponse soGetItemData(soGetItemData request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soCreateItemResponse soCreateItem(soCreateItem request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetHiResFileDataResponse soGetHiResFileData(soGetHiResFileData request);
    }

    /// <summary>
    /// This constructor takes the binding and address directly, so no endpoint configuration entry
    /// is needed. Faults and communication errors from a call propagate to the caller, as
    /// ClientBase does.
    /// </summary>
    public class WipeClient : ClientBase<Wipe>
    {
        public WipeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public TSession startSession(TSession TSession_1)
        {
            // If the reply lacks the result element, result is null and so is the return value.
            return Channel.startSession(new startSession { TSession_1 = TSession_1 }).result;
        }

        public TSession closeSession(TSession TSession_1)
        {
            return Channel.closeSession(new closeSession { TSession_1 = TSession_1 }).result;
        }

        public TUser login(TUser TUser_1)
        {
            return Channel.login(new login { TUser_1 = TUser_1 }).result;
        }

        public tItemContent soGetItemContent(tGetItemContent TGetItemContent_1)
        {
            return Channel.soGetItemContent(new soGetItemContent { TGetItemContent_1 = TGetItemContent_1 }).result;
        }

        public tItemData soGetItemData(tGetItemData TGetItemData_1)
        {
            return Channel.soGetItemData(new soGetItemData { TGetItemData_1 = TGetItemData_1 }).result;
        }

        public tCreateItemResult soCreateItem(tCreateItem TCreateItem_1)
        {
            return Channel.soCreateItem(new soCreateItem { TCreateItem_1 = TCreateItem_1 }).result;
        }

        public tHiResFileData soGetHiResFileData(tGetHiResFileData TGetHiResFileData_1)
        {
            return Channel.soGetHiResFileData(new soGetHiResFileData { TGetHiResFileData_1 = TGetHiResFileData_1 }).result;
        }
    }

    /// <summary>
    /// Attribute arguments must be constants, so the namespace lives here as a const shared by
    /// every attribute.
    /// </summary>
    internal static class WipeNs
    {
        public const string Types = "http://ips.iplabs.de/types";
    }

    #region メッセージ
    [MessageContract(WrapperName = "startSession", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startSession
    {
        /// <summary>
        /// Wrapped with an unqualified child, so the body is &lt;startSession
        /// xmlns=types&gt;&lt;TSession_1&gt;…&lt;/TSession_1&gt;&lt;/startSession&gt;. The field
        /// name is the element name, so renaming the field changes the message.
        /// </summary>
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1;
    }

    [MessageContract(WrapperName = "startSessionResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startSessionResponse
    {
        /// <summary>
        /// Every response exposes its payload as result, which is what WipeClient returns.
        /// </summary>
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result;
    }

    [MessageContract(WrapperName = "closeSession", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class closeSession
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1;
    }

    [MessageContract(WrapperName = "closeSessionResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class closeSessionResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result;
    }

    [MessageContract(WrapperName = "login", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class login
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser TUser_1;
    }

    [MessageContract(WrapperName = "loginResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class loginResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result;
    }

    [MessageContract(WrapperName = "soGetItemContent", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemContent
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetItemContent TGetItemContent_1;
    }

    [MessageContract(WrapperName = "soGetItemContentResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemContentResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tItemContent result;
    }

    [MessageContract(WrapperName = "soGetItemData", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemData
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetItemData TGetItemData_1;
    }

    [MessageContract(WrapperName = "soGetItemDataResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemDataResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tItemData result;
    }

    [MessageContract(WrapperName = "soCreateItem", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soCreateItem
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tCreateItem TCreateItem_1;
    }

    [MessageContract(WrapperName = "soCreateItemResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soCreateItemResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tCreateItemResult result;
    }

    [MessageContract(WrapperName = "soGetHiResFileData", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetHiResFileData
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetHiResFileData TGetHiResFileData_1;
    }

    [MessageContract(WrapperName = "soGetHiResFileDataResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetHiResFileDataResponse
    {
        [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tHiResFileData result;
    }
    #endregion

    #region データ型
    /// <summary>
    /// XmlSerializer writes fields in declaration order, so reordering them changes the element
    /// order on the wire. A field declared with others in one statement shares that statement's
    /// attribute.
    /// </summary>
    [XmlType(Namespace = WipeNs.Types)]
    public class TSession
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public int clientID;
        /// <summary>
        /// XmlSerializer's Specified convention: when this is false, clientID is left out of the
        /// request, and on reading it is set true if the element was present. new TSession {
        /// clientID = 5 } alone therefore sends no clientID.
        /// </summary>
        [XmlIgnore] public bool clientIDSpecified;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string clientName, clientVersion;
        /// <summary>
        /// A null value is written as an element marked xsi:nil="true", and an absent or nil
        /// element reads back as null.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string localeID;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public int opID;
        [XmlIgnore] public bool opIDSpecified;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class TUser
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string EMailAddress;
        /// <summary>
        /// An array with XmlElement becomes repeated &lt;addresses&gt; elements with no wrapping
        /// element.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TAddress[] addresses;
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        /// <summary>
        /// Element names match field names exactly, case included, such as EMailAddress.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string firstname, lastname, password, sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class TAddress
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string city, phoneNumber, stateProvince, street, zipCode;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tGetItemContent
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string itemId, sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tItemContent
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        /// <summary>
        /// The returned items as a flat sequence of &lt;items&gt; elements.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tItem[] items;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tItem
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string itemId, itemType;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tMetaData[] metaData;
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? sortIndex;
        /// <summary>
        /// tItem nests itself through subItems, so one reply can carry a tree of items.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tItem[] subItems;
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? subItemsCount;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tThumbnail[] thumbnails;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string title, tsCreated;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tMetaData
    {
        /// <summary>
        /// Metadata is a list of free-form name and value pairs per item.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name, value;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tThumbnail
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? height;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string url;
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? width;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tGetItemData
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tFilter[] itemDataFilters;
        /// <summary>
        /// Several IDs are sent as repeated &lt;itemIds&gt; elements in one request.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string[] itemIds;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tFilter
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string filterType;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tItemData
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tItem[] items;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tCreateItem
    {
        /// <summary>
        /// The new item's fields are sent with the parent it is created under; the created item
        /// comes back in tCreateItemResult.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tItem item;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string parentItemId, sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tCreateItemResult
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tItem item;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tGetHiResFileData
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string[] itemIds;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string sessionID, wipeVersion;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tHiResFileData
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? errorCode;
        /// <summary>
        /// One entry per requested item, each with its own URL and optional size.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public tHiResFile[] hiResFiles;
    }

    [XmlType(Namespace = WipeNs.Types)]
    public class tHiResFile
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? height;
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string itemId, url;
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)] public int? width;
    }
    #endregion
}
