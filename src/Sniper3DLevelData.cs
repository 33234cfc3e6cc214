using System;

/// <summary>
/// A level's texts, costs and rewards.
/// </summary>
[Serializable]
public class Sniper3DLevelData
{
    public string Title, Message1, Message2, Objective, Target, Intel, WinCaseMessage, FailCaseMessage;
    public int CashCost;
    public int EnergyCost;
    public int RecommendedGunId;
    public int MinimumXP;
}
