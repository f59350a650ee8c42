/*
 * Checks that PriceController4Net prices pages by the two courses of the selected config category
 * in the shared CommonData instance.
 */
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Controller;
using Xunit;

namespace Tests.ServiceAppCommon
{
    public class PriceControllerTests
    {
        [Fact]
        public void CalcPagePrice_PageCountOfACourse_GivesThatCoursePrice_AndOtherCountsCostNothing()
        {
            var common = CommonData.GetInstance();
            common.SelectedConfigCategory = new ConfigCategory
            {
                PageNumCourse1 = 20, PriceCourse1 = 3000m,
                PageNumCourse2 = 30, PriceCourse2 = 4200m,
            };
            var controller = new PriceController4Net();
            controller.Initialize(common);

            Assert.Equal(4200m, controller.CalcUnitPrice(30));
            Assert.Equal(3000m, controller.CalcUnitPrice(20));
            // 24 pages matches neither 20 nor 30, so the price is 0 rather than the next course
            // up.
            Assert.Equal(0m, controller.CalcUnitPrice(24));
        }
    }
}
