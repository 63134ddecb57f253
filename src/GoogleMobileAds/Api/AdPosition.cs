/*
 * Named screen anchors for a banner; IBannerClient also accepts pixel x, y instead.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies where the banner should be placed.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
