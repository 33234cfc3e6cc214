using System.Collections.Generic;

/// <summary>
/// The Chinese of the level texts; a text not in the table comes back unchanged.
/// </summary>
public static class TranslateChinese
{
    static readonly Dictionary<string, string> table = new Dictionary<string, string>
    {
        { "Eliminate the target", "消灭目标" },
        { "Arms Dealer", "军火商" },
        { "Gang Leader", "帮派头目" },
        { "Corrupt Officer", "腐败警官" },
        { "The target meets his buyers on the roof of the old harbour warehouse at noon.", "目标中午在旧港口仓库的屋顶与买家会面。" },
        { "Mission accomplished", "任务完成" },
        { "Mission failed", "任务失败" },
    };

    public static string GetChineseText(string text)
    {
        string chinese;
        return text != null && table.TryGetValue(text, out chinese) ? chinese : text;
    }
}
