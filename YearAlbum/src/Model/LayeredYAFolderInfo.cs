/*
 * Adds a list of nested child folders of the same type, so folders can form a tree.
 */
using System.Collections.Generic;

namespace YearAlbum.Model
{
    public class LayeredYAFolderInfo : YAFolderInfo
    {
        public List<LayeredYAFolderInfo> Children
        {
            get
            {
                return _children;
            }
            set
            {
                _children = value;
            }
        }

        /// <summary>
        /// Starts as an empty list; the setter can replace it with any list, even null.
        /// </summary>
        private List<LayeredYAFolderInfo> _children = new List<LayeredYAFolderInfo>();
    }
}
