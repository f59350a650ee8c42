/*
 * Extends List<T> so that every Frame added or inserted receives a fresh FrameInstanceId from
 * Frame.NextInstanceID. Replacing an element through the indexer instead keeps the ID that slot
 * already had.
 */
using System.Collections.Generic;

namespace ServiceApp.Common.Data
{
    //インスタンスIDをセットできるlist
    public class FrameList<T> : List<T>
    {
        public new void Add(T item)
        {
            //型指定はせずFrame型かどうかをチェックする
            if (item is Frame)
            {
                (item as Frame).FrameInstanceId = Frame.NextInstanceID;
                // Items that are not a Frame are silently not added. These members hide the
                // List<T> ones, so calls made through a List<T> reference skip the ID assignment.
                base.Add(item);
            }
        }

        public new void Insert(int index, T item)
        {
            if (item is Frame)
            {
                (item as Frame).FrameInstanceId = Frame.NextInstanceID;
                base.Insert(index, item);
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
                // If the old slot held no Frame, the new Frame receives ID 0.
                ulong oldID = 0;
                Frame oldFrame = base[i] as Frame;
                if(oldFrame != null)
                {
                    oldID = oldFrame.FrameInstanceId;
                }
                base[i] = value;
                Frame newFrame = base[i] as Frame;
                if(newFrame != null)
                {
                    newFrame.FrameInstanceId = oldID;
                }
            }
        }
    }
}
