namespace ServiceApp.WipeImplService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShopModelResponse", WrapperNamespace="http://ips.iplabs.de/types", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getShopModelResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ips.iplabs.de/types", Order=0)]
        public TShopModel result;
        
        public getShopModelResponse() {
        }
        
        public getShopModelResponse(TShopModel result) {
            this.result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPaymentStatus", WrapperNamespace="http://ips.iplabs.de/types", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getPaymentStatus {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ips.iplabs.de/types", Order=0)]
        public TSession TSession_1;
        
        public getPaymentStatus() {
        }
        
        public getPaymentStatus(TSession TSession_1) {
            this.TSession_1 = TSession_1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPaymentStatusResponse", WrapperNamespace="http://ips.iplabs.de/types", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getPaymentStatusResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ips.iplabs.de/types", Order=0)]
        public TPaymentStatus result;
        
        public getPaymentStatusResponse() {
        }
        
        public getPaymentStatusResponse(TPaymentStatus result) {
            this.result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkCouponCart", WrapperNamespace="http://ips.iplabs.de/types", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class checkCouponCart {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ips.iplabs.de/types", Order=0)]
        public TCalculatedCartData TCalculatedCartData_1;
        
        public checkCouponCart() {
        }
        
        public checkCouponCart(TCalculatedCartData TCalculatedCartData_1) {
            this.TCalculatedCartData_1 = TCalculatedCartData_1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkCouponCartResponse", WrapperNamespace="http://ips.iplabs.de/types", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class checkCouponCartResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ips.iplabs.de/types", Order=0)]
        public TCoupon result;
        
        public checkCouponCartResponse() {
        }
        
        public checkCouponCartResponse(TCoupon result) {
            this.result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WipeClient : System.ServiceModel.ClientBase<ServiceApp.WipeImplService.Wipe>, Wipe {
        
        public WipeClient() {
        }
        
        public WipeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WipeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WipeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WipeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soGetItemDataResponse Wipe.soGetItemData(ServiceApp.WipeImplService.soGetItemData request) {
            return base.Channel.soGetItemData(request);
        }
        
        public ServiceApp.WipeImplService.tItemData soGetItemData(ServiceApp.WipeImplService.tGetItemData TGetItemData_1) {
            ServiceApp.WipeImplService.soGetItemData inValue = new ServiceApp.WipeImplService.soGetItemData();
            inValue.TGetItemData_1 = TGetItemData_1;
            ServiceApp.WipeImplService.soGetItemDataResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soGetItemData(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getLocationList3Response Wipe.getLocationList3(ServiceApp.WipeImplService.getLocationList3 request) {
            return base.Channel.getLocationList3(request);
        }
        
        public ServiceApp.WipeImplService.TLocations getLocationList3(ServiceApp.WipeImplService.TLocationSearch TLocationSearch_1) {
            ServiceApp.WipeImplService.getLocationList3 inValue = new ServiceApp.WipeImplService.getLocationList3();
            inValue.TLocationSearch_1 = TLocationSearch_1;
            ServiceApp.WipeImplService.getLocationList3Response retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getLocationList3(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getOpConfigurationResponse Wipe.getOpConfiguration(ServiceApp.WipeImplService.getOpConfiguration request) {
            return base.Channel.getOpConfiguration(request);
        }
        
        public ServiceApp.WipeImplService.TOpConfiguration getOpConfiguration(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getOpConfiguration inValue = new ServiceApp.WipeImplService.getOpConfiguration();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getOpConfigurationResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getOpConfiguration(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.startOrderResponse Wipe.startOrder(ServiceApp.WipeImplService.startOrder request) {
            return base.Channel.startOrder(request);
        }
        
        public ServiceApp.WipeImplService.TSession startOrder(ServiceApp.WipeImplService.TOrder TOrder_1) {
            ServiceApp.WipeImplService.startOrder inValue = new ServiceApp.WipeImplService.startOrder();
            inValue.TOrder_1 = TOrder_1;
            ServiceApp.WipeImplService.startOrderResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).startOrder(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getUserInfoResponse Wipe.getUserInfo(ServiceApp.WipeImplService.getUserInfo request) {
            return base.Channel.getUserInfo(request);
        }
        
        public ServiceApp.WipeImplService.TUser getUserInfo(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getUserInfo inValue = new ServiceApp.WipeImplService.getUserInfo();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getUserInfoResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getUserInfo(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getProductInfoResponse Wipe.getProductInfo(ServiceApp.WipeImplService.getProductInfo request) {
            return base.Channel.getProductInfo(request);
        }
        
        public ServiceApp.WipeImplService.TProductInfoResult getProductInfo(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getProductInfo inValue = new ServiceApp.WipeImplService.getProductInfo();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getProductInfoResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getProductInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.startSessionResponse Wipe.startSession(ServiceApp.WipeImplService.startSession request) {
            return base.Channel.startSession(request);
        }
        
        public ServiceApp.WipeImplService.TSession startSession(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.startSession inValue = new ServiceApp.WipeImplService.startSession();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.startSessionResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).startSession(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soAttachSharingResponse Wipe.soAttachSharing(ServiceApp.WipeImplService.soAttachSharing request) {
            return base.Channel.soAttachSharing(request);
        }
        
        public ServiceApp.WipeImplService.TSession soAttachSharing(ServiceApp.WipeImplService.tAttachSharing TAttachSharing_1) {
            ServiceApp.WipeImplService.soAttachSharing inValue = new ServiceApp.WipeImplService.soAttachSharing();
            inValue.TAttachSharing_1 = TAttachSharing_1;
            ServiceApp.WipeImplService.soAttachSharingResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soAttachSharing(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.loginResponse Wipe.login(ServiceApp.WipeImplService.login request) {
            return base.Channel.login(request);
        }
        
        public ServiceApp.WipeImplService.TUser login(ServiceApp.WipeImplService.TUser TUser_1) {
            ServiceApp.WipeImplService.login inValue = new ServiceApp.WipeImplService.login();
            inValue.TUser_1 = TUser_1;
            ServiceApp.WipeImplService.loginResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).login(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soReserveItemsResponse Wipe.soReserveItems(ServiceApp.WipeImplService.soReserveItems request) {
            return base.Channel.soReserveItems(request);
        }
        
        public ServiceApp.WipeImplService.tItemReservation soReserveItems(ServiceApp.WipeImplService.tReserveItems TReserveItems_1) {
            ServiceApp.WipeImplService.soReserveItems inValue = new ServiceApp.WipeImplService.soReserveItems();
            inValue.TReserveItems_1 = TReserveItems_1;
            ServiceApp.WipeImplService.soReserveItemsResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soReserveItems(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.calculateCartResponse Wipe.calculateCart(ServiceApp.WipeImplService.calculateCart request) {
            return base.Channel.calculateCart(request);
        }
        
        public ServiceApp.WipeImplService.tCalculatedCart calculateCart(ServiceApp.WipeImplService.tShoppingCart TShoppingCart_1) {
            ServiceApp.WipeImplService.calculateCart inValue = new ServiceApp.WipeImplService.calculateCart();
            inValue.TShoppingCart_1 = TShoppingCart_1;
            ServiceApp.WipeImplService.calculateCartResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).calculateCart(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soGetItemContentResponse Wipe.soGetItemContent(ServiceApp.WipeImplService.soGetItemContent request) {
            return base.Channel.soGetItemContent(request);
        }
        
        public ServiceApp.WipeImplService.tItemContent soGetItemContent(ServiceApp.WipeImplService.tGetItemContent TGetItemContent_1) {
            ServiceApp.WipeImplService.soGetItemContent inValue = new ServiceApp.WipeImplService.soGetItemContent();
            inValue.TGetItemContent_1 = TGetItemContent_1;
            ServiceApp.WipeImplService.soGetItemContentResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soGetItemContent(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getConvenienceStoreConfigResponse Wipe.getConvenienceStoreConfig(ServiceApp.WipeImplService.getConvenienceStoreConfig request) {
            return base.Channel.getConvenienceStoreConfig(request);
        }
        
        public ServiceApp.WipeImplService.tConvenienceStoreConfig getConvenienceStoreConfig(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getConvenienceStoreConfig inValue = new ServiceApp.WipeImplService.getConvenienceStoreConfig();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getConvenienceStoreConfigResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getConvenienceStoreConfig(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soGetMarkedItemsResponse Wipe.soGetMarkedItems(ServiceApp.WipeImplService.soGetMarkedItems request) {
            return base.Channel.soGetMarkedItems(request);
        }
        
        public ServiceApp.WipeImplService.tMarkedItems soGetMarkedItems(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.soGetMarkedItems inValue = new ServiceApp.WipeImplService.soGetMarkedItems();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.soGetMarkedItemsResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soGetMarkedItems(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.finishOrderResponse Wipe.finishOrder(ServiceApp.WipeImplService.finishOrder request) {
            return base.Channel.finishOrder(request);
        }
        
        public ServiceApp.WipeImplService.TOrderConfirmation finishOrder(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.finishOrder inValue = new ServiceApp.WipeImplService.finishOrder();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.finishOrderResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).finishOrder(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.encashCouponResponse Wipe.encashCoupon(ServiceApp.WipeImplService.encashCoupon request) {
            return base.Channel.encashCoupon(request);
        }
        
        public ServiceApp.WipeImplService.TSession encashCoupon(ServiceApp.WipeImplService.TCouponEncashmentData TCouponEncashmentData_1) {
            ServiceApp.WipeImplService.encashCoupon inValue = new ServiceApp.WipeImplService.encashCoupon();
            inValue.TCouponEncashmentData_1 = TCouponEncashmentData_1;
            ServiceApp.WipeImplService.encashCouponResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).encashCoupon(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soDeleteItemResponse Wipe.soDeleteItem(ServiceApp.WipeImplService.soDeleteItem request) {
            return base.Channel.soDeleteItem(request);
        }
        
        public ServiceApp.WipeImplService.TSession soDeleteItem(ServiceApp.WipeImplService.tDeleteItem TDeleteItem_1) {
            ServiceApp.WipeImplService.soDeleteItem inValue = new ServiceApp.WipeImplService.soDeleteItem();
            inValue.TDeleteItem_1 = TDeleteItem_1;
            ServiceApp.WipeImplService.soDeleteItemResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soDeleteItem(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getLocationList2Response Wipe.getLocationList2(ServiceApp.WipeImplService.getLocationList2 request) {
            return base.Channel.getLocationList2(request);
        }
        
        public ServiceApp.WipeImplService.TLocations getLocationList2(ServiceApp.WipeImplService.TLocationSearch TLocationSearch_1) {
            ServiceApp.WipeImplService.getLocationList2 inValue = new ServiceApp.WipeImplService.getLocationList2();
            inValue.TLocationSearch_1 = TLocationSearch_1;
            ServiceApp.WipeImplService.getLocationList2Response retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getLocationList2(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soGetHiResFileDataResponse Wipe.soGetHiResFileData(ServiceApp.WipeImplService.soGetHiResFileData request) {
            return base.Channel.soGetHiResFileData(request);
        }
        
        public ServiceApp.WipeImplService.tHiResFileData soGetHiResFileData(ServiceApp.WipeImplService.tGetHiResFileData TGetHiResFileData_1) {
            ServiceApp.WipeImplService.soGetHiResFileData inValue = new ServiceApp.WipeImplService.soGetHiResFileData();
            inValue.TGetHiResFileData_1 = TGetHiResFileData_1;
            ServiceApp.WipeImplService.soGetHiResFileDataResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soGetHiResFileData(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.checkCouponResponse Wipe.checkCoupon(ServiceApp.WipeImplService.checkCoupon request) {
            return base.Channel.checkCoupon(request);
        }
        
        public ServiceApp.WipeImplService.TCoupon checkCoupon(ServiceApp.WipeImplService.TCouponValidationData TCouponValidationData_1) {
            ServiceApp.WipeImplService.checkCoupon inValue = new ServiceApp.WipeImplService.checkCoupon();
            inValue.TCouponValidationData_1 = TCouponValidationData_1;
            ServiceApp.WipeImplService.checkCouponResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).checkCoupon(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getOrderResumeInfoResponse Wipe.getOrderResumeInfo(ServiceApp.WipeImplService.getOrderResumeInfo request) {
            return base.Channel.getOrderResumeInfo(request);
        }
        
        public ServiceApp.WipeImplService.TOrderResumeInfo getOrderResumeInfo(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getOrderResumeInfo inValue = new ServiceApp.WipeImplService.getOrderResumeInfo();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getOrderResumeInfoResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getOrderResumeInfo(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.registerUserResponse Wipe.registerUser(ServiceApp.WipeImplService.registerUser request) {
            return base.Channel.registerUser(request);
        }
        
        public ServiceApp.WipeImplService.TUser registerUser(ServiceApp.WipeImplService.TUser TUser_1) {
            ServiceApp.WipeImplService.registerUser inValue = new ServiceApp.WipeImplService.registerUser();
            inValue.TUser_1 = TUser_1;
            ServiceApp.WipeImplService.registerUserResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).registerUser(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getSuitableShippingPaymentResponse Wipe.getSuitableShippingPayment(ServiceApp.WipeImplService.getSuitableShippingPayment request) {
            return base.Channel.getSuitableShippingPayment(request);
        }
        
        public ServiceApp.WipeImplService.tSuitableShippingPayment getSuitableShippingPayment(ServiceApp.WipeImplService.tShoppingCart TShoppingCart_1) {
            ServiceApp.WipeImplService.getSuitableShippingPayment inValue = new ServiceApp.WipeImplService.getSuitableShippingPayment();
            inValue.TShoppingCart_1 = TShoppingCart_1;
            ServiceApp.WipeImplService.getSuitableShippingPaymentResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getSuitableShippingPayment(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soPerformFunctionResponse Wipe.soPerformFunction(ServiceApp.WipeImplService.soPerformFunction request) {
            return base.Channel.soPerformFunction(request);
        }
        
        public ServiceApp.WipeImplService.tFunctionResult soPerformFunction(ServiceApp.WipeImplService.tPerformFunction TPerformFunction_1) {
            ServiceApp.WipeImplService.soPerformFunction inValue = new ServiceApp.WipeImplService.soPerformFunction();
            inValue.TPerformFunction_1 = TPerformFunction_1;
            ServiceApp.WipeImplService.soPerformFunctionResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soPerformFunction(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.closeSessionResponse Wipe.closeSession(ServiceApp.WipeImplService.closeSession request) {
            return base.Channel.closeSession(request);
        }
        
        public ServiceApp.WipeImplService.TSession closeSession(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.closeSession inValue = new ServiceApp.WipeImplService.closeSession();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.closeSessionResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).closeSession(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.requestNewPasswordResponse Wipe.requestNewPassword(ServiceApp.WipeImplService.requestNewPassword request) {
            return base.Channel.requestNewPassword(request);
        }
        
        public ServiceApp.WipeImplService.TUser requestNewPassword(ServiceApp.WipeImplService.TUser TUser_1) {
            ServiceApp.WipeImplService.requestNewPassword inValue = new ServiceApp.WipeImplService.requestNewPassword();
            inValue.TUser_1 = TUser_1;
            ServiceApp.WipeImplService.requestNewPasswordResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).requestNewPassword(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soCreateItemResponse Wipe.soCreateItem(ServiceApp.WipeImplService.soCreateItem request) {
            return base.Channel.soCreateItem(request);
        }
        
        public ServiceApp.WipeImplService.tCreateItemResult soCreateItem(ServiceApp.WipeImplService.tCreateItem TCreateItem_1) {
            ServiceApp.WipeImplService.soCreateItem inValue = new ServiceApp.WipeImplService.soCreateItem();
            inValue.TCreateItem_1 = TCreateItem_1;
            ServiceApp.WipeImplService.soCreateItemResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soCreateItem(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.findAddressResponse Wipe.findAddress(ServiceApp.WipeImplService.findAddress request) {
            return base.Channel.findAddress(request);
        }
        
        public ServiceApp.WipeImplService.TAddresses findAddress(ServiceApp.WipeImplService.TAddressSearch TAddressSearch_1) {
            ServiceApp.WipeImplService.findAddress inValue = new ServiceApp.WipeImplService.findAddress();
            inValue.TAddressSearch_1 = TAddressSearch_1;
            ServiceApp.WipeImplService.findAddressResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).findAddress(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getTextResourcesResponse Wipe.getTextResources(ServiceApp.WipeImplService.getTextResources request) {
            return base.Channel.getTextResources(request);
        }
        
        public ServiceApp.WipeImplService.TTextResources getTextResources(ServiceApp.WipeImplService.TTextResources TTextResources_1) {
            ServiceApp.WipeImplService.getTextResources inValue = new ServiceApp.WipeImplService.getTextResources();
            inValue.TTextResources_1 = TTextResources_1;
            ServiceApp.WipeImplService.getTextResourcesResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getTextResources(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getAvailableShopModelInfoResponse Wipe.getAvailableShopModelInfo(ServiceApp.WipeImplService.getAvailableShopModelInfo request) {
            return base.Channel.getAvailableShopModelInfo(request);
        }
        
        public ServiceApp.WipeImplService.tAvailableShopModelInfo getAvailableShopModelInfo(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getAvailableShopModelInfo inValue = new ServiceApp.WipeImplService.getAvailableShopModelInfo();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getAvailableShopModelInfoResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getAvailableShopModelInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getLocationListResponse Wipe.getLocationList(ServiceApp.WipeImplService.getLocationList request) {
            return base.Channel.getLocationList(request);
        }
        
        public ServiceApp.WipeImplService.TLocations getLocationList(ServiceApp.WipeImplService.TLocations TLocations_1) {
            ServiceApp.WipeImplService.getLocationList inValue = new ServiceApp.WipeImplService.getLocationList();
            inValue.TLocations_1 = TLocations_1;
            ServiceApp.WipeImplService.getLocationListResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getLocationList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.soGetUploadTicketResponse Wipe.soGetUploadTicket(ServiceApp.WipeImplService.soGetUploadTicket request) {
            return base.Channel.soGetUploadTicket(request);
        }
        
        public ServiceApp.WipeImplService.tUploadTicket soGetUploadTicket(ServiceApp.WipeImplService.tGetUploadTicket TGetUploadTicket_1) {
            ServiceApp.WipeImplService.soGetUploadTicket inValue = new ServiceApp.WipeImplService.soGetUploadTicket();
            inValue.TGetUploadTicket_1 = TGetUploadTicket_1;
            ServiceApp.WipeImplService.soGetUploadTicketResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).soGetUploadTicket(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.updateUserResponse Wipe.updateUser(ServiceApp.WipeImplService.updateUser request) {
            return base.Channel.updateUser(request);
        }
        
        public ServiceApp.WipeImplService.TUser updateUser(ServiceApp.WipeImplService.TUser TUser_1) {
            ServiceApp.WipeImplService.updateUser inValue = new ServiceApp.WipeImplService.updateUser();
            inValue.TUser_1 = TUser_1;
            ServiceApp.WipeImplService.updateUserResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).updateUser(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getShopModelResponse Wipe.getShopModel(ServiceApp.WipeImplService.getShopModel request) {
            return base.Channel.getShopModel(request);
        }
        
        public ServiceApp.WipeImplService.TShopModel getShopModel(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getShopModel inValue = new ServiceApp.WipeImplService.getShopModel();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getShopModelResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getShopModel(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.getPaymentStatusResponse Wipe.getPaymentStatus(ServiceApp.WipeImplService.getPaymentStatus request) {
            return base.Channel.getPaymentStatus(request);
        }
        
        public ServiceApp.WipeImplService.TPaymentStatus getPaymentStatus(ServiceApp.WipeImplService.TSession TSession_1) {
            ServiceApp.WipeImplService.getPaymentStatus inValue = new ServiceApp.WipeImplService.getPaymentStatus();
            inValue.TSession_1 = TSession_1;
            ServiceApp.WipeImplService.getPaymentStatusResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).getPaymentStatus(inValue);
            return retVal.result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceApp.WipeImplService.checkCouponCartResponse Wipe.checkCouponCart(ServiceApp.WipeImplService.checkCouponCart request) {
            return base.Channel.checkCouponCart(request);
        }
        
        public ServiceApp.WipeImplService.TCoupon checkCouponCart(ServiceApp.WipeImplService.TCalculatedCartData TCalculatedCartData_1) {
            ServiceApp.WipeImplService.checkCouponCart inValue = new ServiceApp.WipeImplService.checkCouponCart();
            inValue.TCalculatedCartData_1 = TCalculatedCartData_1;
            ServiceApp.WipeImplService.checkCouponCartResponse retVal = ((ServiceApp.WipeImplService.Wipe)(this)).checkCouponCart(inValue);
            return retVal.result;
        }
    }
}
