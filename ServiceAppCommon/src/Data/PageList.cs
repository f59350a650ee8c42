/*
 * List of pages that gives each page a new instance ID from Page.NextInstanceID on Add and Insert,
 * and keeps the slot's old ID when an element is replaced by index.
 */
using System.Collections.Generic;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ページをインスタンスIDで管理するためのジェネリックリスト
    /// </summary>
    public class PageList<T> : List<T>
    {
        /// <summary>
        /// Hides List&lt;T&gt;.Add with new, so calls made through a List&lt;T&gt; or interface
        /// reference skip the ID assignment.
        /// </summary>
        public new void Add(T item)
        {
            // Items that are not Page are dropped without error.
            if (item is Page)
            {
                (item as Page).PageInstanceId = Page.NextInstanceID;
                base.Add(item);
            }
        }

        public new T this[int i]
        {
            get
            {
                return base[i];
            }
            set
            {
                // Example: replacing index 2, whose page has ID 7, gives the new page ID 7; if the
                // old element was not a Page, the new page gets 0.
                ulong id = 0;
                Page page = base[i] as Page;
                if (page != null)
                {
                    id = page.PageInstanceId;
                }

                base[i] = value;

                Page newpage = base[i] as Page;
                if (newpage != null)
                {
                    newpage.PageInstanceId = id;
                }
            }
        }

        public new void Insert(int index, T item)
        {
            if (item is Page)
            {
                (item as Page).PageInstanceId = Page.NextInstanceID;
                base.Insert(index, item);
            }
        }
    }
}
