/*
 * Holds total and used storage as byte counts in long values, with no checks.
 */
namespace NorsaVex.MpbStorage.WIPE
{
    /// <summary>
    /// ユーザー容量（単位:Byte）
    /// </summary>
    public class UserCapacityContainer
    {
        public long StorageCapacity { get; set; }
        public long StorageUsed { get; set; }
    }
}
