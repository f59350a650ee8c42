/*
 * Works out from each image's recorded pairwise similarity results which images form a similar
 * group, and how their thumbnails are drawn. A group is found by following true SimilarResult
 * entries transitively, either across the whole ordered list or only across the images on the
 * current page. A thumbnail is marked as the left end, middle or right end of a run by comparing
 * it with its list neighbours, and the on-page group repaints once the run is bounded on both
 * sides. Other methods report whether a group's comparisons are finished, refresh groups split
 * across pages, and flag the group's top-scoring images as recommended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    public class SimilarGroupingManager
    {
        /// <summary>
        /// Full ordered image list; list positions define the neighbours, and the list is the
        /// lookup set for whole-list group searches.
        /// </summary>
        private List<ImageData> _imageList;
        /// <summary>
        /// Scratch result for group lookups; GetSimilarImageDataGroup returns this same instance,
        /// so a later lookup clears what an earlier caller still holds.
        /// </summary>
        private Dictionary<ulong,ImageData> _similarDic = new Dictionary<ulong,ImageData>();

        public SimilarGroupingManager(List<ImageData> imageList)
        {
            _imageList = imageList;
        }

        /// <summary>
        /// currentStartIndex is the full-list index of the first box on the page; painting of the
        /// on-page group is re-enabled only when both ends of the group are known.
        /// </summary>
        public void SetThumbailBaseTypeBySimilarDecision(ImageData analyzedImage,List<ThumbnailBox> thumbnailBoxList,int currentStartIndex)
        {
            var currentThumbnailBoxList = thumbnailBoxList;
            // Stays 0 if no image in the list has the analyzed image's ID.
            var currentIndex = 0;
            for (int i = 0; i <= _imageList.Count - 1; i++)
            {
                if (_imageList[i].ImageID() == analyzedImage.ImageID())
                {
                    currentIndex = i;
                    break;
                }
            }

            // Image index relative to the page start must fall inside the box list; an image on an
            // earlier or later page is only logged and skipped.
            if ((currentIndex - currentStartIndex) < 0 || (currentIndex - currentStartIndex) > (currentThumbnailBoxList.Count - 1))
            {
                var log = "thumbnailbox Count over current page.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, log);
                return;
            }

            // Example: a page starting at 20 with 10 boxes and image index 25 gives box 5, while
            // index 30 gives offset 10 and was skipped above.
            var currentThumbnailBox = currentThumbnailBoxList[currentIndex - currentStartIndex];
            var currentCheckSimilar = CheckSimilar(currentIndex, currentIndex - 1);
            var nextCheckSimilar = CheckSimilar(currentIndex, currentIndex + 1);
            // Similar to both neighbours puts the image inside a run; similar only to the previous
            // one makes it the right end, and only to the next one the left end. With no similar
            // neighbour the type is left as it was. Painting is held back only when the type
            // actually changes.
            if (currentCheckSimilar && nextCheckSimilar == true)
            {
                if (currentThumbnailBox.ThumbailBaseTypeBySimilarDecision != ThumbailBaseTypeBySimilarDecision.Middle)
                {
                    currentThumbnailBox.ThumbailBaseTypeBySimilarDecision = ThumbailBaseTypeBySimilarDecision.Middle;
                    currentThumbnailBox.StopPaintSimilarDecisionResult = true;
                }
            }
            else if (currentCheckSimilar)
            {
                if (currentThumbnailBox.ThumbailBaseTypeBySimilarDecision != ThumbailBaseTypeBySimilarDecision.Right)
                {
                    currentThumbnailBox.ThumbailBaseTypeBySimilarDecision = ThumbailBaseTypeBySimilarDecision.Right;
                    currentThumbnailBox.StopPaintSimilarDecisionResult = true;
                }
            }
            else if (nextCheckSimilar)
            {
                if (currentThumbnailBox.ThumbailBaseTypeBySimilarDecision != ThumbailBaseTypeBySimilarDecision.Left)
                {
                    currentThumbnailBox.ThumbailBaseTypeBySimilarDecision = ThumbailBaseTypeBySimilarDecision.Left;
                    currentThumbnailBox.StopPaintSimilarDecisionResult = true;
                }
            }

            // The search covers only images on this page, so members reachable only through
            // off-page images are not found.
            var imageInCurrentThumbnailBoxList = currentThumbnailBoxList.Select(x => x.ImageSource).ToList();
            var imageDicInGroup = GetSimilarImageDataGroup(analyzedImage, imageInCurrentThumbnailBoxList);
            bool isLeftExists = false;
            bool isRightExists = false;
            foreach (var image in imageDicInGroup.Values)
            {
                // Matches by reference, so exactly one box must hold this ImageData object.
                var box = currentThumbnailBoxList.Single(x=>x.ImageSource==image);

                var index = _imageList.IndexOf(box.ImageSource);
                
                // If any member still lacks a neighbour comparison, the group may still grow, so
                // no repaint happens.
                if (!IsCheckSimilarCompleted(index))
                {
                    isLeftExists = false;
                    isRightExists = false;
                    break;
                }

                if (box.ThumbailBaseTypeBySimilarDecision==ThumbailBaseTypeBySimilarDecision.Left)
                    isLeftExists = true;

                // A group that reaches the first box with a decided type continues from the
                // previous page, so it counts as left-bounded; an undecided first box skips the
                // remaining checks.
                if (currentThumbnailBoxList[0].ImageSource.ImageID() == box.ImageSource.ImageID())
                {
                    if (box.ThumbailBaseTypeBySimilarDecision == ThumbailBaseTypeBySimilarDecision.Initialize)
                        continue;

                    isLeftExists = true;
                }

                if (box.ThumbailBaseTypeBySimilarDecision == ThumbailBaseTypeBySimilarDecision.Right)
                    isRightExists = true;

                // Likewise, a decided last box counts as the right end of the group on this page.
                if (currentThumbnailBoxList[currentThumbnailBoxList.Count-1].ImageSource.ImageID() == box.ImageSource.ImageID() && box.ThumbailBaseTypeBySimilarDecision != ThumbailBaseTypeBySimilarDecision.Initialize)
                    isRightExists = true;
            }

            if (isLeftExists)
            {
                if (isRightExists)
                {
                    // With both ends known, every decided box in the group has held-back painting
                    // released and is repainted.
                    foreach (var image in imageDicInGroup.Values)
                    {
                        var box = currentThumbnailBoxList.Single(x => x.ImageSource == image);
                        
                        if (box.StopPaintSimilarDecisionResult == true && box.ThumbailBaseTypeBySimilarDecision!=ThumbailBaseTypeBySimilarDecision.Initialize)
                        {
                            box.StopPaintSimilarDecisionResult = false;
                            box.Refresh();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A missing entry for the target's ID counts as not similar, as does either index being
        /// out of range.
        /// </summary>
        public bool CheckSimilar(int currentIndex, int targetIndex)
        {
            if (currentIndex < 0 || currentIndex > _imageList.Count - 1)
            {
                return false;
            }

            if (targetIndex < 0 || targetIndex > _imageList.Count - 1)
            {
                return false;
            }
            return (_imageList[currentIndex].SimilarResult.ContainsKey(_imageList[targetIndex].ImageID())
                    && _imageList[currentIndex].SimilarResult[_imageList[targetIndex].ImageID()]);
        }

        /// <summary>
        /// Only checks that results against each existing neighbour are recorded, whatever their
        /// value; the first and last images have one neighbour, and a single-image list needs none.
        /// </summary>
        public bool IsCheckSimilarCompleted(int currentIndex)
        {
            if (_imageList.Count == 1)
                return true;
            
            if (currentIndex == 0)
            {
                return _imageList[currentIndex].SimilarResult.ContainsKey(_imageList[currentIndex + 1].ImageID());
            }

            if (currentIndex == _imageList.Count - 1)
            {
                return _imageList[currentIndex].SimilarResult.ContainsKey(_imageList[currentIndex - 1].ImageID());
            }
            
            return (_imageList[currentIndex].SimilarResult.ContainsKey(_imageList[currentIndex + 1].ImageID()) &&
                    _imageList[currentIndex].SimilarResult.ContainsKey(_imageList[currentIndex - 1].ImageID()));
        }

        /// <summary>
        /// Counts entries rather than checking specific neighbours: a member at either end of the
        /// list needs at least one recorded result, and any other member needs at least two.
        /// </summary>
        public bool IsCurrentSimilarGroupCompleted(ImageData currentImageData)
        {
            var dic = GetSimilarImageDataGroup(currentImageData, _imageList);
            foreach (var item in dic)
            {
                // Single requires exactly one image in the list with this ID.
                var index = _imageList.IndexOf(_imageList.Single(x=>x.ImageID()==item.Key));
                if (index == 0 || index==_imageList.Count-1)
                {
                    if (_imageList[index].SimilarResult.Count >= 1)
                        continue;
                    return false;
                }
                if (_imageList[index].SimilarResult.Count<2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Repaints the on-page boxes of the group when some member has no box on this page, so a
        /// group split across pages is redrawn.
        /// </summary>
        public void RefreshThumbnailBox4GroupOverPage(ImageData currentImageData, List<ThumbnailBox> currentThumnbailBoxList)
        {
            var dic = GetSimilarImageDataGroup(currentImageData,_imageList);
            var currentThumbnailBoxList = currentThumnbailBoxList;
            var thumbnailBoxList = new List<ThumbnailBox>();
            bool isOverPage = false;
            foreach (var item in dic)
            {
                if (currentThumbnailBoxList.Exists(x=>x.ImageSource.ImageID()==item.Key))
                {
                    thumbnailBoxList.Add(
                        currentThumbnailBoxList.Single(x=>x.ImageSource.ImageID()==item.Key));
                }
                else
                {
                    isOverPage = true;
                }
            }

            if (isOverPage && currentThumbnailBoxList.Count > 0)
            {
                thumbnailBoxList.ForEach(x=>x.Refresh());  
            }
        }

        /// <summary>
        /// Copies RecommendedImage into RecommendedImageInGroup for the group's top-scoring images,
        /// keeping one per capture day. Example: A scores 80 and B 90 on day 1, C scores 90 on day
        /// 2; the top score is 90, so B and C are marked.
        /// </summary>
        public void SetRecommendImageInGroup(ImageData currentImageData)
        {
            var similarImageDataGroupDic = GetSimilarImageDataGroup(currentImageData, _imageList);
            var topScore = currentImageData.Score;
            foreach (var kvp in similarImageDataGroupDic)
            {
                if (kvp.Value.Score > topScore)
                {
                    topScore = kvp.Value.Score;
                }
            }

            var topScoreImageList = new List<ImageData>();
            foreach (var image in similarImageDataGroupDic.Values)
            {
                if (image.Score == topScore)
                {
                    if (!topScoreImageList.Contains(image))
                    {
                        topScoreImageList.Add(image);
                    }
                }
            }

            topScoreImageList = RemoveSameImageInTopScoreList(topScoreImageList);
            topScoreImageList.ForEach(x =>
                {
                    if (x.RecommendedImageInGroup != x.RecommendedImage)
                    {
                        x.RecommendedImageInGroup = x.RecommendedImage;
                    }
                }
            );
        }

        private List<ImageData> RemoveSameImageInTopScoreList(List<ImageData> topScoreImageList)
        {
            var filteredList = new List<ImageData>();
            // Groups by the calendar day of DateTimeOriginal, which must have a value; each day is
            // sorted with FROM_LATE and its first image is kept.
            var groupsByDate = topScoreImageList.GroupBy(x => x.MetaData.DateTimeOriginal.Value.Date).ToList();
            foreach (var group in groupsByDate)
            {
                var resultGroup = group.ToList();
                ControllerContainer.Instance().ImageController.SortImageData(resultGroup,SortType.FROM_LATE);
                filteredList.Add(resultGroup[0]);
            }
            return filteredList;
        }

        /// <summary>
        /// Returns every image reachable from a non-null image through true SimilarResult entries,
        /// looked up by ID in imageDataList, with the starting image included.
        /// </summary>
        public Dictionary<ulong, ImageData> GetSimilarImageDataGroup(ImageData image,List<ImageData> imageDataList)
        {
            _similarDic.Clear();
            LoopGetSimilarImageGroup(image, imageDataList);
            return _similarDic;
        }

        /// <summary>
        /// Depth-first walk: checking the ID before recursing stops revisits, so mutual entries
        /// such as A to B and B to A terminate. An ID missing from imageDataList yields null and
        /// ends that branch. Example: A similar to B and B similar to C yields A, B and C.
        /// </summary>
        private void LoopGetSimilarImageGroup(ImageData image,List<ImageData> imageDataList)
        {
            if (image == null)
                return;

            if (!_similarDic.ContainsKey(image.ImageID()))
                _similarDic.Add(image.ImageID(), image);

            foreach (var item in image.SimilarResult)
            {
                var kvp = item;
                if (kvp.Value)
                {
                    if (!_similarDic.ContainsKey(kvp.Key))
                    { 
                        LoopGetSimilarImageGroup(imageDataList.SingleOrDefault(x => x.ImageID() == kvp.Key),imageDataList);
                    }
                }
            }

        }
    }
}
