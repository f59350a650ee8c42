/*
 * Sorts images by shooting date with ImageDataSortComparator and checks the tie rule. Only
 * DateTimeOriginal in MetaData and the file path are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using Xunit;

namespace Tests.ServiceAppCommon
{
    public class ImageDataSortComparatorTests
    {
        private static ImageData Image(string path, int day)
        {
            var image = new ImageData { FilePath = path };
            image.MetaData = new MetaData { DateTimeOriginal = new DateTime(2020, 5, day) };
            return image;
        }

        [Fact]
        public void Sort_ByShootingDate_TiesGoByFolderName_AndDescendingReversesAll()
        {
            var late = Image(@"C:\photos\a\late.jpg", 9);
            var earlyInB = Image(@"C:\photos\b\early.jpg", 1);
            var earlyInA = Image(@"C:\photos\a\early.jpg", 1);
            var list = new List<ImageData> { late, earlyInB, earlyInA };

            // Two images share day 1, so folder a comes before folder b, and the day-9 image goes
            // last.
            list.Sort(new ImageDataSortComparator(SortType.Sort_DateTime_Asc));
            Assert.Equal(new[] { earlyInA, earlyInB, late }, list.ToArray());

            // Descending reverses the whole order, tie-break included, so folder b now comes
            // before folder a.
            list.Sort(new ImageDataSortComparator(SortType.Sort_DateTime_Desc));
            Assert.Equal(new[] { late, earlyInB, earlyInA }, list.ToArray());
        }
    }
}
