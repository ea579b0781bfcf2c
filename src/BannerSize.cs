/// <summary>
/// Banner size names matching the AdSize fields of the ads library.
/// </summary>
public enum BannerSize
{
    Banner, IABBanner, Leaderboard, MediumRectangle, SmartBanner
}
