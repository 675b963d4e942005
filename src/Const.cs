/// <summary>
/// 广告位
/// </summary>
public class Const
{
    /// <summary>
    /// Fourteen ids, ad_00 to ad_13, at indexes 0 to 13.
    /// </summary>
    public string[] AdList = new string[] { "ad_00", "ad_01", "ad_02", "ad_03", "ad_04", "ad_05", "ad_06", "ad_07", "ad_08", "ad_09", "ad_10", "ad_11", "ad_12", "ad_13" };
}
