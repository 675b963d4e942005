/// <summary>
/// 数字显示
/// </summary>
public class NumberCol
{
    string[] units = new string[] { "", "K", "M", "B", "T", "P", "E" };

    /// <summary>
    /// Under 1000 as it is, above in its unit with one decimal cut: 7200 gives 7.2K.
    /// </summary>
    public string NumberFormat(ulong num)
    {
        double value = num;
        int unit = 0;
        while (value >= 1000)
        {
            value /= 1000;
            unit++;
        }
        return System.Math.Floor(value * 10) / 10 + units[unit];
    }
}
