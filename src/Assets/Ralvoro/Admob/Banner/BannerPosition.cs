/*
 * Names the six screen anchors a banner can take.
 */
namespace Ralvoro.Admob.Banner
{
    public class BannerPosition
    {
        #region FIELD
        /// <summary>
        /// The values run from 0 to 5 in this order.
        /// </summary>
        public enum PositionType
        {
            LeftTop,
            TopCenter,
            RightTop,
            RightDown,
            DownCenter,
            LeftDown
        }
        #endregion FIELD
    }
}
