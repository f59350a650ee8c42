/*
 * Casts Com enums to the int or uint native code expects, keeping the bits rather than the sign.
 */
using TorneBex.CustomControl;

namespace TorneBex.CustomControl
{
	public static class ComtExtension
	{
		public static int ToInt(this Com.Hresult hresult)
		{
			return (int)hresult;
		}

		public static int ToInt(this Com.HttpStatus httpStatus)
		{
			return (int)httpStatus;
		}

		public static uint ToUInt(this Com.DocHostUiFlag docHostUiFlag)
		{
			return (uint)docHostUiFlag;
		}
	}
}
