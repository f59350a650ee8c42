namespace ServiceApp.PBOrderHelperProviderService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStoreSummaryListByAddress", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getStoreSummaryListByAddressRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public string province;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        public string city;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=3)]
        public string street;
        
        public getStoreSummaryListByAddressRequest()
        {
        }
        
        public getStoreSummaryListByAddressRequest(pbohCommon common, string province, string city, string street)
        {
            this.common = common;
            this.province = province;
            this.city = city;
            this.street = street;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStoreSummaryListByAddressResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getStoreSummaryListByAddressResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("storeSummaryList", IsNullable=true)]
        public storeSummary[] storeSummaryList;
        
        public getStoreSummaryListByAddressResponse()
        {
        }
        
        public getStoreSummaryListByAddressResponse(pbohResult result, pbohCommon common, storeSummary[] storeSummaryList)
        {
            this.result = result;
            this.common = common;
            this.storeSummaryList = storeSummaryList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStoreSummaryListByLocationName", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getStoreSummaryListByLocationNameRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public string locationName;
        
        public getStoreSummaryListByLocationNameRequest()
        {
        }
        
        public getStoreSummaryListByLocationNameRequest(pbohCommon common, string locationName)
        {
            this.common = common;
            this.locationName = locationName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStoreSummaryListByLocationNameResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getStoreSummaryListByLocationNameResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("storeSummaryList", IsNullable=true)]
        public storeSummary[] storeSummaryList;
        
        public getStoreSummaryListByLocationNameResponse()
        {
        }
        
        public getStoreSummaryListByLocationNameResponse(pbohResult result, pbohCommon common, storeSummary[] storeSummaryList)
        {
            this.result = result;
            this.common = common;
            this.storeSummaryList = storeSummaryList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProvinceList", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getProvinceListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        public getProvinceListRequest()
        {
        }
        
        public getProvinceListRequest(pbohCommon common)
        {
            this.common = common;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProvinceListResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getProvinceListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("provinceList", IsNullable=true)]
        public string[] provinceList;
        
        public getProvinceListResponse()
        {
        }
        
        public getProvinceListResponse(pbohResult result, pbohCommon common, string[] provinceList)
        {
            this.result = result;
            this.common = common;
            this.provinceList = provinceList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCityList", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getCityListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public string province;
        
        public getCityListRequest()
        {
        }
        
        public getCityListRequest(pbohCommon common, string province)
        {
            this.common = common;
            this.province = province;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCityListResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getCityListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("cityList", IsNullable=true)]
        public string[] cityList;
        
        public getCityListResponse()
        {
        }
        
        public getCityListResponse(pbohResult result, pbohCommon common, string[] cityList)
        {
            this.result = result;
            this.common = common;
            this.cityList = cityList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRecommendInfo", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getRecommendInfoRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        public getRecommendInfoRequest()
        {
        }
        
        public getRecommendInfoRequest(pbohCommon common)
        {
            this.common = common;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRecommendInfoResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getRecommendInfoResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("bookEditHistoryList", IsNullable=true)]
        public bookEditHistory[] bookEditHistoryList;
        
        public getRecommendInfoResponse()
        {
        }
        
        public getRecommendInfoResponse(pbohResult result, pbohCommon common, bookEditHistory[] bookEditHistoryList)
        {
            this.result = result;
            this.common = common;
            this.bookEditHistoryList = bookEditHistoryList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCartItems", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class deleteCartItemsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("bookIDList", IsNullable=true)]
        public System.Nullable<long>[] bookIDList;
        
        public deleteCartItemsRequest()
        {
        }
        
        public deleteCartItemsRequest(pbohCommon common, System.Nullable<long>[] bookIDList)
        {
            this.common = common;
            this.bookIDList = bookIDList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCartItemsResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class deleteCartItemsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        public int remainingCartItemCount;
        
        public deleteCartItemsResponse()
        {
        }
        
        public deleteCartItemsResponse(pbohResult result, pbohCommon common, int remainingCartItemCount)
        {
            this.result = result;
            this.common = common;
            this.remainingCartItemCount = remainingCartItemCount;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCartItemList", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getCartItemListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        public getCartItemListRequest()
        {
        }
        
        public getCartItemListRequest(pbohCommon common)
        {
            this.common = common;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCartItemListResponse", WrapperNamespace="http://orderhelper.example/pborderhelper", IsWrapped=true)]
    public class getCartItemListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("bookCartItemList", IsNullable=true)]
        public bookCartItem[] bookCartItemList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=3)]
        public int maxCartItemCount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderhelper.example/pborderhelper", Order=4)]
        public int remainingCartItemCount;
        
        public getCartItemListResponse()
        {
        }
        
        public getCartItemListResponse(pbohResult result, pbohCommon common, bookCartItem[] bookCartItemList, int maxCartItemCount, int remainingCartItemCount)
        {
            this.result = result;
            this.common = common;
            this.bookCartItemList = bookCartItemList;
            this.maxCartItemCount = maxCartItemCount;
            this.remainingCartItemCount = remainingCartItemCount;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PBOrderHelperProviderPortTypeClient : System.ServiceModel.ClientBase<PBOrderHelperProviderPortType>, PBOrderHelperProviderPortType
    {
        
        public PBOrderHelperProviderPortTypeClient()
        {
        }
        
        public PBOrderHelperProviderPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public PBOrderHelperProviderPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PBOrderHelperProviderPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PBOrderHelperProviderPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        public pbohResult calculateOrderCart(ref pbohCommon common, out bookCalculatedCart bookCalculatedCart, bookCart bookCart)
        {
            return base.Channel.calculateOrderCart(ref common, out bookCalculatedCart, bookCart);
        }
        
        public pbohResult executeOrder(ref pbohCommon common, out string IPSOrderID, long bookID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress)
        {
            return base.Channel.executeOrder(ref common, out IPSOrderID, bookID, bookCart, creditCardBrand, billingAddress, shippingAddress);
        }
        
        public pbohResult reExecuteOrder(ref pbohCommon common, out string IPSOrderID, long bookID, long orderID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress)
        {
            return base.Channel.reExecuteOrder(ref common, out IPSOrderID, bookID, orderID, bookCart, creditCardBrand, billingAddress, shippingAddress);
        }
        
        public pbohResult saveBookEditTempInfo(ref pbohCommon common, bookEdit bookEdit)
        {
            return base.Channel.saveBookEditTempInfo(ref common, bookEdit);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBookEditAndHistoryListResponse PBOrderHelperProviderPortType.getBookEditAndHistoryList(getBookEditAndHistoryListRequest request)
        {
            return base.Channel.getBookEditAndHistoryList(request);
        }
        
        public pbohResult getBookEditAndHistoryList(ref pbohCommon common, out bookEditHistory[] bookEditHistoryList)
        {
            getBookEditAndHistoryListRequest inValue = new getBookEditAndHistoryListRequest();
            inValue.common = common;
            getBookEditAndHistoryListResponse retVal = ((PBOrderHelperProviderPortType)(this)).getBookEditAndHistoryList(inValue);
            common = retVal.common;
            bookEditHistoryList = retVal.bookEditHistoryList;
            return retVal.result;
        }
        
        public pbohResult checkReEditImage(ref pbohCommon common, long bookID)
        {
            return base.Channel.checkReEditImage(ref common, bookID);
        }
        
        public pbohResult modifyBookEditTempFlag(ref pbohCommon common, long bookID)
        {
            return base.Channel.modifyBookEditTempFlag(ref common, bookID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeliveryHistoryListResponse PBOrderHelperProviderPortType.getDeliveryHistoryList(getDeliveryHistoryListRequest request)
        {
            return base.Channel.getDeliveryHistoryList(request);
        }
        
        public pbohResult getDeliveryHistoryList(ref pbohCommon common, out deliveryInfo[] deliveryHistoryList)
        {
            getDeliveryHistoryListRequest inValue = new getDeliveryHistoryListRequest();
            inValue.common = common;
            getDeliveryHistoryListResponse retVal = ((PBOrderHelperProviderPortType)(this)).getDeliveryHistoryList(inValue);
            common = retVal.common;
            deliveryHistoryList = retVal.deliveryHistoryList;
            return retVal.result;
        }
        
        public pbohResult registerDelivery(ref pbohCommon common, deliveryInfo deliveryHistoryList)
        {
            return base.Channel.registerDelivery(ref common, deliveryHistoryList);
        }
        
        public pbohResult deleteDeliveryHistory(ref pbohCommon common, deliveryInfo deliveryHistoryList)
        {
            return base.Channel.deleteDeliveryHistory(ref common, deliveryHistoryList);
        }
        
        public pbohResult createBookPreview(ref pbohCommon common, out long bookID, bookEdit bookEdit)
        {
            return base.Channel.createBookPreview(ref common, out bookID, bookEdit);
        }
        
        public pbohResult createPagePreview(ref pbohCommon common, bookEdit bookEdit)
        {
            return base.Channel.createPagePreview(ref common, bookEdit);
        }
        
        public pbohResult getPreviewResult(ref pbohCommon common, out string previewImageUrl, out string previewDataUrl, out string previewImageInfoUrl, out string intermediateInfoUrl, bookEdit bookEdit)
        {
            return base.Channel.getPreviewResult(ref common, out previewImageUrl, out previewDataUrl, out previewImageInfoUrl, out intermediateInfoUrl, bookEdit);
        }
        
        public pbohResult cancelPreview(ref pbohCommon common, bookEdit bookEdit)
        {
            return base.Channel.cancelPreview(ref common, bookEdit);
        }
        
        public pbohResult getRetailer(ref pbohCommon common, out retailer retailer)
        {
            return base.Channel.getRetailer(ref common, out retailer);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStoreSummaryListByAddressResponse PBOrderHelperProviderPortType.getStoreSummaryListByAddress(getStoreSummaryListByAddressRequest request)
        {
            return base.Channel.getStoreSummaryListByAddress(request);
        }
        
        public pbohResult getStoreSummaryListByAddress(ref pbohCommon common, string province, string city, string street, out storeSummary[] storeSummaryList)
        {
            getStoreSummaryListByAddressRequest inValue = new getStoreSummaryListByAddressRequest();
            inValue.common = common;
            inValue.province = province;
            inValue.city = city;
            inValue.street = street;
            getStoreSummaryListByAddressResponse retVal = ((PBOrderHelperProviderPortType)(this)).getStoreSummaryListByAddress(inValue);
            common = retVal.common;
            storeSummaryList = retVal.storeSummaryList;
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStoreSummaryListByLocationNameResponse PBOrderHelperProviderPortType.getStoreSummaryListByLocationName(getStoreSummaryListByLocationNameRequest request)
        {
            return base.Channel.getStoreSummaryListByLocationName(request);
        }
        
        public pbohResult getStoreSummaryListByLocationName(ref pbohCommon common, string locationName, out storeSummary[] storeSummaryList)
        {
            getStoreSummaryListByLocationNameRequest inValue = new getStoreSummaryListByLocationNameRequest();
            inValue.common = common;
            inValue.locationName = locationName;
            getStoreSummaryListByLocationNameResponse retVal = ((PBOrderHelperProviderPortType)(this)).getStoreSummaryListByLocationName(inValue);
            common = retVal.common;
            storeSummaryList = retVal.storeSummaryList;
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProvinceListResponse PBOrderHelperProviderPortType.getProvinceList(getProvinceListRequest request)
        {
            return base.Channel.getProvinceList(request);
        }
        
        public pbohResult getProvinceList(ref pbohCommon common, out string[] provinceList)
        {
            getProvinceListRequest inValue = new getProvinceListRequest();
            inValue.common = common;
            getProvinceListResponse retVal = ((PBOrderHelperProviderPortType)(this)).getProvinceList(inValue);
            common = retVal.common;
            provinceList = retVal.provinceList;
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCityListResponse PBOrderHelperProviderPortType.getCityList(getCityListRequest request)
        {
            return base.Channel.getCityList(request);
        }
        
        public pbohResult getCityList(ref pbohCommon common, string province, out string[] cityList)
        {
            getCityListRequest inValue = new getCityListRequest();
            inValue.common = common;
            inValue.province = province;
            getCityListResponse retVal = ((PBOrderHelperProviderPortType)(this)).getCityList(inValue);
            common = retVal.common;
            cityList = retVal.cityList;
            return retVal.result;
        }
        
        public pbohResult rollbackBookEditInfo(ref pbohCommon common, long bookId)
        {
            return base.Channel.rollbackBookEditInfo(ref common, bookId);
        }
        
        public pbohResult canRollbackBookEditInfo(ref pbohCommon common, long bookId)
        {
            return base.Channel.canRollbackBookEditInfo(ref common, bookId);
        }
        
        public string loadProperty(string userid, string password)
        {
            return base.Channel.loadProperty(userid, password);
        }
        
        public pbohResult getShareBookURL(ref pbohCommon common, out string bookUrl, long bookID, int shareMethod)
        {
            return base.Channel.getShareBookURL(ref common, out bookUrl, bookID, shareMethod);
        }
        
        public pbohResult updateBookShareStatus(ref pbohCommon common, long bookID, int shareStatus)
        {
            return base.Channel.updateBookShareStatus(ref common, bookID, shareStatus);
        }
        
        public pbohResult getBookStatus(ref pbohCommon common, out bookEditHistory bookEditHistory, long bookID)
        {
            return base.Channel.getBookStatus(ref common, out bookEditHistory, bookID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRecommendInfoResponse PBOrderHelperProviderPortType.getRecommendInfo(getRecommendInfoRequest request)
        {
            return base.Channel.getRecommendInfo(request);
        }
        
        public pbohResult getRecommendInfo(ref pbohCommon common, out bookEditHistory[] bookEditHistoryList)
        {
            getRecommendInfoRequest inValue = new getRecommendInfoRequest();
            inValue.common = common;
            getRecommendInfoResponse retVal = ((PBOrderHelperProviderPortType)(this)).getRecommendInfo(inValue);
            common = retVal.common;
            bookEditHistoryList = retVal.bookEditHistoryList;
            return retVal.result;
        }
        
        public pbohResult checkImageExistense(ref pbohCommon common, long bookID)
        {
            return base.Channel.checkImageExistense(ref common, bookID);
        }
        
        public pbohResult getNewBookID(ref pbohCommon common, out long bookID)
        {
            return base.Channel.getNewBookID(ref common, out bookID);
        }
        
        public pbohResult sejmapToCvs(ref pbohCommon common, out storeSummary cvs, string sejmapParam)
        {
            return base.Channel.sejmapToCvs(ref common, out cvs, sejmapParam);
        }
        
        public pbohResult addCartItem(ref pbohCommon common, out int remainingCartItemCount, long bookID, int productID, string title)
        {
            return base.Channel.addCartItem(ref common, out remainingCartItemCount, bookID, productID, title);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCartItemsResponse PBOrderHelperProviderPortType.deleteCartItems(deleteCartItemsRequest request)
        {
            return base.Channel.deleteCartItems(request);
        }
        
        public pbohResult deleteCartItems(ref pbohCommon common, System.Nullable<long>[] bookIDList, out int remainingCartItemCount)
        {
            deleteCartItemsRequest inValue = new deleteCartItemsRequest();
            inValue.common = common;
            inValue.bookIDList = bookIDList;
            deleteCartItemsResponse retVal = ((PBOrderHelperProviderPortType)(this)).deleteCartItems(inValue);
            common = retVal.common;
            remainingCartItemCount = retVal.remainingCartItemCount;
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCartItemListResponse PBOrderHelperProviderPortType.getCartItemList(getCartItemListRequest request)
        {
            return base.Channel.getCartItemList(request);
        }
        
        public pbohResult getCartItemList(ref pbohCommon common, out bookCartItem[] bookCartItemList, out int maxCartItemCount, out int remainingCartItemCount)
        {
            getCartItemListRequest inValue = new getCartItemListRequest();
            inValue.common = common;
            getCartItemListResponse retVal = ((PBOrderHelperProviderPortType)(this)).getCartItemList(inValue);
            common = retVal.common;
            bookCartItemList = retVal.bookCartItemList;
            maxCartItemCount = retVal.maxCartItemCount;
            remainingCartItemCount = retVal.remainingCartItemCount;
            return retVal.result;
        }
        
        public pbohResult executeCartOrder(ref pbohCommon common, out string IPSOrderID, bookCart bookCart, creditCardBrand creditCardBrand, deliveryInfo billingAddress, deliveryInfo shippingAddress)
        {
            return base.Channel.executeCartOrder(ref common, out IPSOrderID, bookCart, creditCardBrand, billingAddress, shippingAddress);
        }
        
        public pbohResult checkCartOrder(ref pbohCommon common)
        {
            return base.Channel.checkCartOrder(ref common);
        }
    }
}
