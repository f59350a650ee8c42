using System.ServiceModel;
using System.CodeDom.Compiler;

namespace ServiceApp.PBOrderHelperProviderService
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://orderhelper.example/pborderhelper", ConfigurationName = "PBOrderHelperProviderService.PBOrderHelperProviderPortType")]
    public interface PBOrderHelperProviderPortType
    {
        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameterAttribute(Name = "result")]
        pbohResult calculateOrderCart(ref pbohCommon common, out bookCalculatedCart bookCalculatedCart, bookCart bookCart);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult executeOrder(ref pbohCommon common, out string IPSOrderID, long bookID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult reExecuteOrder(ref pbohCommon common, out string IPSOrderID, long bookID, long orderID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult saveBookEditTempInfo(ref pbohCommon common, bookEdit bookEdit);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getBookEditAndHistoryListResponse getBookEditAndHistoryList(getBookEditAndHistoryListRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult checkReEditImage(ref pbohCommon common, long bookID);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult modifyBookEditTempFlag(ref pbohCommon common, long bookID);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getDeliveryHistoryListResponse getDeliveryHistoryList(getDeliveryHistoryListRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult registerDelivery(ref pbohCommon common, deliveryInfo deliveryHistoryList);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult deleteDeliveryHistory(ref pbohCommon common, deliveryInfo deliveryHistoryList);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult createBookPreview(ref pbohCommon common, out long bookID, bookEdit bookEdit);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult createPagePreview(ref pbohCommon common, bookEdit bookEdit);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult getPreviewResult(ref pbohCommon common, out string previewImageUrl, out string previewDataUrl, out string previewImageInfoUrl, out string intermediateInfoUrl, bookEdit bookEdit);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult cancelPreview(ref pbohCommon common, bookEdit bookEdit);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult getRetailer(ref pbohCommon common, out retailer retailer);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getStoreSummaryListByAddressResponse getStoreSummaryListByAddress(getStoreSummaryListByAddressRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getStoreSummaryListByLocationNameResponse getStoreSummaryListByLocationName(getStoreSummaryListByLocationNameRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getProvinceListResponse getProvinceList(getProvinceListRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getCityListResponse getCityList(getCityListRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult rollbackBookEditInfo(ref pbohCommon common, long bookId);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult canRollbackBookEditInfo(ref pbohCommon common, long bookId);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        string loadProperty(string userid, string password);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult getShareBookURL(ref pbohCommon common, out string bookUrl, long bookID, int shareMethod);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult updateBookShareStatus(ref pbohCommon common, long bookID, int shareStatus);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult getBookStatus(ref pbohCommon common, out bookEditHistory bookEditHistory, long bookID);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getRecommendInfoResponse getRecommendInfo(getRecommendInfoRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult checkImageExistense(ref pbohCommon common, long bookID);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult getNewBookID(ref pbohCommon common, out long bookID);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult sejmapToCvs(ref pbohCommon common, out storeSummary cvs, string sejmapParam);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult addCartItem(ref pbohCommon common, out int remainingCartItemCount, long bookID, int productID, string title);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        deleteCartItemsResponse deleteCartItems(deleteCartItemsRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        getCartItemListResponse getCartItemList(getCartItemListRequest request);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult executeCartOrder(ref pbohCommon common, out string IPSOrderID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress);

        [OperationContractAttribute(Action = "", ReplyAction = "*")]
        [FaultContractAttribute(typeof(PBOrderHelperException), Action = "", Name = "FaultInfo")]
        [ServiceKnownTypeAttribute(typeof(mBookProductKey))]
        [XmlSerializerFormatAttribute()]
        [return: MessageParameter(Name = "result")]
        pbohResult checkCartOrder(ref pbohCommon common);
    }
}
