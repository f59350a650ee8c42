/*
 * Data-contract shape for the JSON returned by the create-order call. The outer object has a Data
 * member, which holds order details, a totals object and a list of line entries, and a Status
 * member with a numeric code and a description. Members are matched by the Name in each attribute,
 * so the JSON keys must match those strings exactly, including the capitalisation of
 * EstimatedDeliveryDateTIme.
 */
#region using
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using NorsaVex.Log;
#endregion

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// /*****  DataContract  *****/
    /// </summary>
    [DataContractAttribute]
    public class CreateOrderResponseData
    {
        [DataContract(Name = "Data")]
        public class DataContractData
        {
            [DataMember(Name = "OrderID")]
            public string OrderID { get; set; }

            [DataMember(Name = "OrderURL")]
            public string OrderURL { get; set; }

            /// <summary>
            /// Ship and delivery dates are kept as strings, and no date parsing happens here.
            /// </summary>
            [DataMember(Name = "EstimatedShipDate")]
            public string EstimatedShipDate { get; set; }

            [DataMember(Name = "EstimatedDeliveryDateTIme")]
            public string EstimatedDeliveryDateTIme { get; set; }

            [DataContract(Name = "OrderTotal")]
            public class DataContractOrderTotal
            {
                /// <summary>
                /// Amounts are decimal, so a key missing from the JSON leaves 0 rather than null.
                /// </summary>
                [DataMember(Name = "LineAmount")]
                public decimal LineAmount { get; set; }

                [DataMember(Name = "TaxAmount")]
                public decimal TaxAmount { get; set; }

                [DataMember(Name = "ShippingAmount")]
                public decimal ShippingAmount { get; set; }

                [DataMember(Name = "HandlingAmount")]
                public decimal HandlingAmount { get; set; }

                [DataMember(Name = "PaymentProcessingAmount")]
                public decimal PaymentProcessingAmount { get; set; }

                [DataMember(Name = "DiscountAmount")]
                public decimal DiscountAmount { get; set; }

                [DataMember(Name = "OrderAmount")]
                public decimal OrderAmount { get; set; }
            }

            [DataMember(Name = "OrderTotal")]
            public DataContractOrderTotal OrderTotal { get; set; }

            [DataContract(Name = "LineInfo")]
            public class DataContractLineInfo
            {
                [DataMember(Name = "LineNumber")]
                public int LineNumber { get; set; }

                [DataMember(Name = "LineUrl")]
                public string LineUrl { get; set; }
            }

            /// <summary>
            /// This is null when the JSON has no LineInfoCollection key, so callers must check it
            /// before iterating.
            /// </summary>
            [DataMember(Name = "LineInfoCollection")]
            public List<DataContractLineInfo> LineInfoCollection { get; set; }
        }

        [DataContract(Name = "Status")]
        public class DataContractStatus
        {
            /// <summary>
            /// A code that is missing from the JSON reads as 0.
            /// </summary>
            [DataMember(Name = "Code")]
            public int Code { get; set; }

            [DataMember(Name = "Description")]
            public string Description { get; set; }
        }

        [DataMember(Name = "Data")]
        public DataContractData Data { get; set; }
        
        [DataMember(Name = "Status")]
        public DataContractStatus Status { get; set; }
    }
}
