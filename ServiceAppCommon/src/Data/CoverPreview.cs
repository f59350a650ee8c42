/*
 * Plain data holder pairing a design identifier with four image path strings, one per side of each
 * cover.
 */
namespace ServiceApp.Common.Data
{
    public class CoverPreview
    {
        /// <summary>
        /// All five properties are unvalidated and stay null until assigned.
        /// </summary>
        public string DesignId { get; set; }
        public string FrontCoverFrontImagePath { get; set; }
        public string FrontCoverBackImagePath { get; set; }
        public string BackCoverFrontImagePath { get; set; }
        public string BackCoverBackImagePath { get; set; }
    }
}
