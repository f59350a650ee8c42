/*
 * Prices a page count by matching it against up to five course page counts from the selected
 * config category. Initialize must run first to capture that category.
 */
using NorsaVex.Log;
using ServiceApp.Common.Data;

namespace ServiceApp.YAHomePC.Controller
{
    public class PriceController4Net : Common.Controller.PriceController
    {
        ConfigCategory _cfgCategory;

        /// <summary>
        /// ú»
        /// </summary>
        /// <param name="controllerInitializeData"></param>
        public override void Initialize(Common.Data.CommonData controllerInitializeData)
        {
            // Only the category is kept; calling CalcPagePrice before this leaves _cfgCategory
            // null.
            _cfgCategory = controllerInitializeData.SelectedConfigCategory;
        }

        /// <summary>
        /// y[¿ÌvZ
        /// </summary>
        /// <param name="pageNum">y[p²b</param>
        /// <returns>¿id>0ùïj</returns>
        public override decimal CalcPagePrice(int pageNum)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00011_Process_Start);

                // Courses are checked in order from 1 to 5, and the first equal page count wins;
                // e.g. if courses 2 and 4 both list 20 pages, 20 gets the price of course 2.
                if (pageNum == _cfgCategory.PageNumCourse1)
                {
                    return _cfgCategory.PriceCourse1;
                }
                else if (pageNum == _cfgCategory.PageNumCourse2)
                {
                    return _cfgCategory.PriceCourse2;
                }
                else if (pageNum == _cfgCategory.PageNumCourse3)
                {
                    return _cfgCategory.PriceCourse3;
                }
                else if (pageNum == _cfgCategory.PageNumCourse4)
                {
                    return _cfgCategory.PriceCourse4;
                }
                else if (pageNum == _cfgCategory.PageNumCourse5)
                {
                    return _cfgCategory.PriceCourse5;
                }

                // A page count that matches no course yields 0.
                return (decimal)0;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.M00012_Process_End);
            }
        }
    }
}
