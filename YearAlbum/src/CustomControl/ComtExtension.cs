/*
 * Casts the COM enums to integers unchecked, so a code such as 0x80070057 becomes a negative int
 * instead of overflowing.
 */
namespace YearAlbum.CustomControl
{
	public static class ComtExtension
	{
		public static int ToInt( this Com.Hresult hresult )
		{
			return unchecked( ( int )hresult );
		}
		
		public static int ToInt( this Com.HttpStatus httpStatus )
		{
			return unchecked( ( int )httpStatus );
		}

		public static uint ToUInt( this Com.DocHostUiFlag docHostUiFlag )
		{
			return unchecked( ( uint )docHostUiFlag );
		}
	}
}
