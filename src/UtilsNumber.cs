/// <summary>
/// Returns the number as plain decimal digits, with no grouping.
/// </summary>
public static class UtilsNumber
{
    public static string GetFormatNumber(int num)
    {
        return num.ToString();
    }
}
