/*
 * Declares the client-side WCF contract for a SOAP service, in which each operation sends one
 * wrapped request message and receives one wrapped response message, both handled by
 * XmlSerializer. Every message class carries exactly one body part. That part sits inside a
 * wrapper element named after the operation, or after the operation plus Response, in the
 * WipeNs.Types namespace, and the part's own element is written without a namespace. The part
 * types are empty XmlType classes in the same namespace, so a request part carries no child data.
 * Any child content in a reply is left unmapped, so a reply part only shows whether its element
 * arrived (non-null) or not (null).
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ServiceApp.WipeImplService
{
    /// <summary>
    /// WIPE サービス契約 (ServiceClient.cs の WipeClient が実装する操作。要素は非修飾。Mono は操作ごとの XmlSerializerFormat のみ見る)
    /// </summary>
    [ServiceContract(Namespace = WipeNs.Types, ConfigurationName = "WipeImplService.Wipe")]
    public interface Wipe
    {
        /// <summary>
        /// Action "" makes the client send an empty SOAP action, and ReplyAction "*" makes it
        /// accept a reply whatever action that reply carries; every operation repeats both values
        /// together with XmlSerializerFormat, so an added operation should copy all three
        /// attributes to be sent and read the same way.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetItemDataResponse soGetItemData(soGetItemData request);

        /// <summary>
        /// getLocationList3 and getLocationList2 send the same TLocationSearch part and return the
        /// same TLocations type, so on the wire they differ only in their wrapper element names.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getLocationList3Response getLocationList3(getLocationList3 request);

        /// <summary>
        /// getOpConfiguration's whole request is a TSession sent as TSession_1; getUserInfo,
        /// getProductInfo, startSession, getConvenienceStoreConfig, soGetMarkedItems, finishOrder,
        /// getOrderResumeInfo, closeSession, getAvailableShopModelInfo and getShopModel build their
        /// requests the same way and differ only in wrapper name.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getOpConfigurationResponse getOpConfiguration(getOpConfiguration request);

        /// <summary>
        /// startOrder turns a TOrder request into a TSession reply; startSession, soAttachSharing,
        /// encashCoupon, soDeleteItem and closeSession also reply with a TSession, always under the
        /// element name result.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        startOrderResponse startOrder(startOrder request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getUserInfoResponse getUserInfo(getUserInfo request);

        /// <summary>
        /// getProductInfo reads its reply from an element named return rather than result, as do
        /// getSuitableShippingPayment, soPerformFunction, getTextResources and
        /// getAvailableShopModelInfo; the field names in the response message classes decide which
        /// element name is expected.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getProductInfoResponse getProductInfo(getProductInfo request);

        /// <summary>
        /// startSession uses TSession in both directions: the request carries it as TSession_1 and
        /// the reply as result.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        startSessionResponse startSession(startSession request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soAttachSharingResponse soAttachSharing(soAttachSharing request);

        /// <summary>
        /// login, registerUser, requestNewPassword and updateUser all send a TUser as TUser_1 and
        /// receive a TUser as result, so the four differ on the wire only in their wrapper element
        /// names.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        loginResponse login(login request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soReserveItemsResponse soReserveItems(soReserveItems request);

        /// <summary>
        /// calculateCart and getSuitableShippingPayment share the tShoppingCart request type but
        /// reply with different types under different element names, result for calculateCart and
        /// return for getSuitableShippingPayment.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        calculateCartResponse calculateCart(calculateCart request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetItemContentResponse soGetItemContent(soGetItemContent request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getConvenienceStoreConfigResponse getConvenienceStoreConfig(getConvenienceStoreConfig request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetMarkedItemsResponse soGetMarkedItems(soGetMarkedItems request);

        /// <summary>
        /// finishOrder sends only a TSession, not a TOrder as startOrder does, and replies with a
        /// TOrderConfirmation under result.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        finishOrderResponse finishOrder(finishOrder request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        encashCouponResponse encashCoupon(encashCoupon request);

        /// <summary>
        /// soDeleteItem replies with a TSession, while soCreateItem replies with its own
        /// tCreateItemResult type.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soDeleteItemResponse soDeleteItem(soDeleteItem request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getLocationList2Response getLocationList2(getLocationList2 request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetHiResFileDataResponse soGetHiResFileData(soGetHiResFileData request);

        /// <summary>
        /// checkCoupon sends TCouponValidationData and returns a TCoupon, whereas encashCoupon
        /// sends TCouponEncashmentData and returns a TSession, so the two coupon operations share
        /// no message types.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        checkCouponResponse checkCoupon(checkCoupon request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getOrderResumeInfoResponse getOrderResumeInfo(getOrderResumeInfo request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        registerUserResponse registerUser(registerUser request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getSuitableShippingPaymentResponse getSuitableShippingPayment(getSuitableShippingPayment request);

        /// <summary>
        /// soPerformFunction is the only so-prefixed operation whose reply part is named return;
        /// all the other so-prefixed replies use result.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soPerformFunctionResponse soPerformFunction(soPerformFunction request);

        /// <summary>
        /// closeSession has the same shape as startSession, a TSession sent as TSession_1 and a
        /// TSession read back from result, so only the wrapper names tell them apart.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        closeSessionResponse closeSession(closeSession request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        requestNewPasswordResponse requestNewPassword(requestNewPassword request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soCreateItemResponse soCreateItem(soCreateItem request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        findAddressResponse findAddress(findAddress request);

        /// <summary>
        /// getTextResources sends and receives the same TTextResources type, with the reply
        /// arriving under return.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getTextResourcesResponse getTextResources(getTextResources request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getAvailableShopModelInfoResponse getAvailableShopModelInfo(getAvailableShopModelInfo request);

        /// <summary>
        /// Unlike getLocationList2 and getLocationList3, getLocationList takes a TLocations as its
        /// request part, the same type it returns.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getLocationListResponse getLocationList(getLocationList request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        soGetUploadTicketResponse soGetUploadTicket(soGetUploadTicket request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        updateUserResponse updateUser(updateUser request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getShopModelResponse getShopModel(getShopModel request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        getPaymentStatusResponse getPaymentStatus(getPaymentStatus request);

        [OperationContract(Action = "", ReplyAction = "*"), XmlSerializerFormat]
        checkCouponCartResponse checkCouponCart(checkCouponCart request);
    }

    /// <summary>
    /// WipeNs.Types is the one namespace shared by the service contract, every wrapper element,
    /// every body member and every XmlType here; changing it moves all of them together, and a
    /// reply whose wrapper element sits in another namespace no longer matches these message
    /// contracts.
    /// </summary>
    internal static class WipeNs
    {
        /// <summary>
        /// Being const, the value can be used as an attribute argument, which is the only way the
        /// attributes in this file refer to it.
        /// </summary>
        public const string Types = "http://ips.iplabs.de/types";
    }

    #region メッセージ
    /// <summary>
    /// Every message class follows one pattern. IsWrapped puts the single member inside an element
    /// named by WrapperName in WipeNs.Types, and Order 0 places it first in that wrapper. The
    /// Unqualified form writes the member's element with no namespace even though MessageBodyMember
    /// names one. The field name becomes the element name, so TGetItemData_1 starts with a capital
    /// T although its type is tGetItemData. For example, this call sends a soGetItemData element
    /// containing an unqualified TGetItemData_1 element.
    /// </summary>
    [MessageContract(WrapperName = "soGetItemData", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemData { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetItemData TGetItemData_1; }

    /// <summary>
    /// A response field name must equal the child element the service puts inside the response
    /// wrapper, since that is the name the deserializer looks for; here the reply is read from a
    /// result element inside soGetItemDataResponse.
    /// </summary>
    [MessageContract(WrapperName = "soGetItemDataResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemDataResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tItemData result; }

    /// <summary>
    /// The request field is named after its type with a _1 suffix, and that exact name,
    /// TLocationSearch_1, is the element the service receives.
    /// </summary>
    [MessageContract(WrapperName = "getLocationList3", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationList3 { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocationSearch TLocationSearch_1; }

    [MessageContract(WrapperName = "getLocationList3Response", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationList3Response { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocations result; }

    /// <summary>
    /// Every session-only request wraps its TSession in an element literally named TSession_1, so
    /// renaming this field in one class changes what that single operation sends.
    /// </summary>
    [MessageContract(WrapperName = "getOpConfiguration", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getOpConfiguration { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "getOpConfigurationResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getOpConfigurationResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TOpConfiguration result; }

    [MessageContract(WrapperName = "startOrder", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startOrder { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TOrder TOrder_1; }

    [MessageContract(WrapperName = "startOrderResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startOrderResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "getUserInfo", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getUserInfo { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "getUserInfoResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getUserInfoResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result; }

    [MessageContract(WrapperName = "getProductInfo", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getProductInfo { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    /// <summary>
    /// The @ prefix only lets the C# keyword serve as an identifier; the element name read from the
    /// reply is return.
    /// </summary>
    [MessageContract(WrapperName = "getProductInfoResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getProductInfoResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TProductInfoResult @return; }

    [MessageContract(WrapperName = "startSession", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startSession { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "startSessionResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class startSessionResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "soAttachSharing", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soAttachSharing { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tAttachSharing TAttachSharing_1; }

    [MessageContract(WrapperName = "soAttachSharingResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soAttachSharingResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "login", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class login { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser TUser_1; }

    [MessageContract(WrapperName = "loginResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class loginResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result; }

    [MessageContract(WrapperName = "soReserveItems", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soReserveItems { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tReserveItems TReserveItems_1; }

    [MessageContract(WrapperName = "soReserveItemsResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soReserveItemsResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tItemReservation result; }

    /// <summary>
    /// The request part is named TShoppingCart_1 here and in getSuitableShippingPayment, matching
    /// the shared tShoppingCart type with a capital T.
    /// </summary>
    [MessageContract(WrapperName = "calculateCart", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class calculateCart { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tShoppingCart TShoppingCart_1; }

    [MessageContract(WrapperName = "calculateCartResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class calculateCartResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tCalculatedCart result; }

    [MessageContract(WrapperName = "soGetItemContent", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemContent { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetItemContent TGetItemContent_1; }

    [MessageContract(WrapperName = "soGetItemContentResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetItemContentResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tItemContent result; }

    [MessageContract(WrapperName = "getConvenienceStoreConfig", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getConvenienceStoreConfig { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "getConvenienceStoreConfigResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getConvenienceStoreConfigResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tConvenienceStoreConfig result; }

    [MessageContract(WrapperName = "soGetMarkedItems", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetMarkedItems { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "soGetMarkedItemsResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetMarkedItemsResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tMarkedItems result; }

    [MessageContract(WrapperName = "finishOrder", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class finishOrder { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "finishOrderResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class finishOrderResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TOrderConfirmation result; }

    [MessageContract(WrapperName = "encashCoupon", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class encashCoupon { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TCouponEncashmentData TCouponEncashmentData_1; }

    [MessageContract(WrapperName = "encashCouponResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class encashCouponResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "soDeleteItem", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soDeleteItem { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tDeleteItem TDeleteItem_1; }

    [MessageContract(WrapperName = "soDeleteItemResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soDeleteItemResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "getLocationList2", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationList2 { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocationSearch TLocationSearch_1; }

    [MessageContract(WrapperName = "getLocationList2Response", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationList2Response { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocations result; }

    [MessageContract(WrapperName = "soGetHiResFileData", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetHiResFileData { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetHiResFileData TGetHiResFileData_1; }

    [MessageContract(WrapperName = "soGetHiResFileDataResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetHiResFileDataResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tHiResFileData result; }

    [MessageContract(WrapperName = "checkCoupon", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class checkCoupon { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TCouponValidationData TCouponValidationData_1; }

    [MessageContract(WrapperName = "checkCouponResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class checkCouponResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TCoupon result; }

    [MessageContract(WrapperName = "getOrderResumeInfo", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getOrderResumeInfo { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "getOrderResumeInfoResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getOrderResumeInfoResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TOrderResumeInfo result; }

    [MessageContract(WrapperName = "registerUser", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class registerUser { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser TUser_1; }

    [MessageContract(WrapperName = "registerUserResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class registerUserResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result; }

    [MessageContract(WrapperName = "getSuitableShippingPayment", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getSuitableShippingPayment { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tShoppingCart TShoppingCart_1; }

    [MessageContract(WrapperName = "getSuitableShippingPaymentResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getSuitableShippingPaymentResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tSuitableShippingPayment @return; }

    [MessageContract(WrapperName = "soPerformFunction", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soPerformFunction { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tPerformFunction TPerformFunction_1; }

    [MessageContract(WrapperName = "soPerformFunctionResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soPerformFunctionResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tFunctionResult @return; }

    [MessageContract(WrapperName = "closeSession", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class closeSession { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "closeSessionResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class closeSessionResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession result; }

    [MessageContract(WrapperName = "requestNewPassword", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class requestNewPassword { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser TUser_1; }

    [MessageContract(WrapperName = "requestNewPasswordResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class requestNewPasswordResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result; }

    [MessageContract(WrapperName = "soCreateItem", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soCreateItem { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tCreateItem TCreateItem_1; }

    [MessageContract(WrapperName = "soCreateItemResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soCreateItemResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tCreateItemResult result; }

    [MessageContract(WrapperName = "findAddress", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class findAddress { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TAddressSearch TAddressSearch_1; }

    [MessageContract(WrapperName = "findAddressResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class findAddressResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TAddresses result; }

    [MessageContract(WrapperName = "getTextResources", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getTextResources { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TTextResources TTextResources_1; }

    /// <summary>
    /// The reply type is the same as the getTextResources request type, so one TTextResources class
    /// serves both directions.
    /// </summary>
    [MessageContract(WrapperName = "getTextResourcesResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getTextResourcesResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TTextResources @return; }

    [MessageContract(WrapperName = "getAvailableShopModelInfo", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getAvailableShopModelInfo { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }

    [MessageContract(WrapperName = "getAvailableShopModelInfoResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getAvailableShopModelInfoResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tAvailableShopModelInfo @return; }

    /// <summary>
    /// The request part here is named TLocations_1 and typed TLocations, unlike getLocationList2
    /// and getLocationList3, whose parts are TLocationSearch_1.
    /// </summary>
    [MessageContract(WrapperName = "getLocationList", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationList { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocations TLocations_1; }

    [MessageContract(WrapperName = "getLocationListResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getLocationListResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TLocations result; }

    [MessageContract(WrapperName = "soGetUploadTicket", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetUploadTicket { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tGetUploadTicket TGetUploadTicket_1; }

    [MessageContract(WrapperName = "soGetUploadTicketResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class soGetUploadTicketResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public tUploadTicket result; }

    [MessageContract(WrapperName = "updateUser", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class updateUser { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser TUser_1; }

    [MessageContract(WrapperName = "updateUserResponse", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class updateUserResponse { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TUser result; }

    /// <summary>
    /// getShopModel's request has the same shape as the other session-only requests and differs
    /// only in its wrapper name.
    /// </summary>
    [MessageContract(WrapperName = "getShopModel", WrapperNamespace = WipeNs.Types, IsWrapped = true)]
    public class getShopModel { [MessageBodyMember(Namespace = WipeNs.Types, Order = 0), XmlElement(Form = XmlSchemaForm.Unqualified)] public TSession TSession_1; }
    #endregion

    #region データ型 (呼び出し元はメンバを使わないため型のみ)
    /// <summary>
    /// Every data type below is an empty public class marked with XmlType in WipeNs.Types.
    /// XmlSerializer can build each one through its implicit parameterless constructor. Having no
    /// members, each writes no child elements and skips any child elements it reads.
    /// </summary>
    [XmlType(Namespace = WipeNs.Types)] public class TAddresses { }
    [XmlType(Namespace = WipeNs.Types)] public class TAddressSearch { }
    [XmlType(Namespace = WipeNs.Types)] public class tAttachSharing { }
    [XmlType(Namespace = WipeNs.Types)] public class tAvailableShopModelInfo { }
    [XmlType(Namespace = WipeNs.Types)] public class tCalculatedCart { }
    [XmlType(Namespace = WipeNs.Types)] public class TCalculatedCartData { }
    [XmlType(Namespace = WipeNs.Types)] public class tConvenienceStoreConfig { }
    [XmlType(Namespace = WipeNs.Types)] public class TCoupon { }
    [XmlType(Namespace = WipeNs.Types)] public class TCouponEncashmentData { }
    [XmlType(Namespace = WipeNs.Types)] public class TCouponValidationData { }
    [XmlType(Namespace = WipeNs.Types)] public class tCreateItem { }
    [XmlType(Namespace = WipeNs.Types)] public class tCreateItemResult { }
    [XmlType(Namespace = WipeNs.Types)] public class tDeleteItem { }
    [XmlType(Namespace = WipeNs.Types)] public class tFunctionResult { }
    [XmlType(Namespace = WipeNs.Types)] public class tGetHiResFileData { }
    [XmlType(Namespace = WipeNs.Types)] public class tGetItemContent { }
    [XmlType(Namespace = WipeNs.Types)] public class tGetItemData { }
    [XmlType(Namespace = WipeNs.Types)] public class tGetUploadTicket { }
    [XmlType(Namespace = WipeNs.Types)] public class tHiResFileData { }
    [XmlType(Namespace = WipeNs.Types)] public class tItemContent { }
    [XmlType(Namespace = WipeNs.Types)] public class tItemData { }
    [XmlType(Namespace = WipeNs.Types)] public class tItemReservation { }
    [XmlType(Namespace = WipeNs.Types)] public class TLocations { }
    [XmlType(Namespace = WipeNs.Types)] public class TLocationSearch { }
    [XmlType(Namespace = WipeNs.Types)] public class tMarkedItems { }
    [XmlType(Namespace = WipeNs.Types)] public class TOpConfiguration { }
    [XmlType(Namespace = WipeNs.Types)] public class TOrder { }
    [XmlType(Namespace = WipeNs.Types)] public class TOrderConfirmation { }
    [XmlType(Namespace = WipeNs.Types)] public class TOrderResumeInfo { }
    [XmlType(Namespace = WipeNs.Types)] public class TPaymentStatus { }
    [XmlType(Namespace = WipeNs.Types)] public class tPerformFunction { }
    [XmlType(Namespace = WipeNs.Types)] public class TProductInfoResult { }
    [XmlType(Namespace = WipeNs.Types)] public class tReserveItems { }
    /// <summary>
    /// TSession is the most widely shared type, sent by many requests and returned by several
    /// replies, yet it has no members here, so no session detail can be read from a reply or set on
    /// a request.
    /// </summary>
    [XmlType(Namespace = WipeNs.Types)] public class TSession { }
    [XmlType(Namespace = WipeNs.Types)] public class TShopModel { }
    [XmlType(Namespace = WipeNs.Types)] public class tShoppingCart { }
    [XmlType(Namespace = WipeNs.Types)] public class tSuitableShippingPayment { }
    [XmlType(Namespace = WipeNs.Types)] public class TTextResources { }
    [XmlType(Namespace = WipeNs.Types)] public class tUploadTicket { }
    /// <summary>
    /// Adding a public field or property to any of these types makes XmlSerializer map the matching
    /// child element, in both requests and replies.
    /// </summary>
    [XmlType(Namespace = WipeNs.Types)] public class TUser { }
    #endregion
}
