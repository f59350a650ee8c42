/*
 * Plain holder for a WIPE user's login and contact fields. Every field, Password included, is a
 * string auto-property with no validation or formatting.
 */
namespace NorsaVex.MpbStorage.WIPE
{
    /// <summary>
    /// WIPEユーザー情報
    /// </summary>
    public class WipeUserInfo
    {
        public string UserID { get; set; }
        public string Password { get; set; }
        public string OperatorId { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string PostNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PhoneNumber { get; set; }
    }
}
