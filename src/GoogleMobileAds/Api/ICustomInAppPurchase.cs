/*
 * A purchase object exposes its product id and receives its outcome, one of four resolution
 * values, through RecordResolution.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    }

    /// Common interface for all in-app purchase objects.
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
