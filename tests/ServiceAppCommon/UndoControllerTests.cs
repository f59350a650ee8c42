/*
 * Checks UndoController on a one-page photo book. Undo swaps the stored page snapshot in for the
 * current page and pops the entry. ResetUndoStack leaves only the newest entry.
 */
using System.Collections.Generic;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using Xunit;

namespace Tests.ServiceAppCommon
{
    public class UndoControllerTests
    {
        private static PhotoBook Book(Page page)
        {
            // Every book puts a fresh PhotoBookController into the shared ControllerContainer
            // instance.
            ControllerContainer.Instance().PhotoBookController = new PhotoBookController();
            var book = new PhotoBook { Design = new Design { PageDesignList = new List<PageDesign>() } };
            book.PageBase = new PageList<Page> { page };
            return book;
        }

        [Fact]
        public void Undo_PutsTheSnapshotPageBackInPlaceOfTheCurrentPage_AndPopsIt()
        {
            var current = new Page { Type = PageType.Middle };
            var snapshot = new Page { Type = PageType.Middle };
            var book = Book(current);
            UndoController.PushUndoStack(book, new UndoInformation { Page4Undo = snapshot, ScreenID4Undo = "0801" }, false);

            UndoInformation undone = UndoController.Undo(book, current, UndoType.Page, false);

            // The very snapshot object, not a copy, now stands at index 0.
            Assert.Same(snapshot, book.PageBase[0]);
            // Undo returns the entry it applied, so its screen ID is still there for the caller.
            Assert.Equal("0801", undone.ScreenID4Undo);
            Assert.Empty(book.Undo);
        }

        [Fact]
        public void ResetUndoStack_KeepsOnlyTheNewestEntry()
        {
            var book = Book(new Page());
            var older = new UndoInformation { Page4Undo = new Page(), ScreenID4Undo = "old" };
            var newest = new UndoInformation { Page4Undo = new Page(), ScreenID4Undo = "new" };
            UndoController.PushUndoStack(book, older, false);
            UndoController.PushUndoStack(book, newest, false);

            UndoController.ResetUndoStack(book);

            // The newest entry is the one pushed last.
            Assert.Same(newest, Assert.Single(book.Undo));
        }
    }
}
