// Stand-in for the game's server and its client (not rebuilt): it answers a frame later through the
// caller. A mission start needs energy for a mission; a mission complete credits the rewards as the
// server's reply would. A test may set the next answer.
using System;
using System.Collections;
using UnityEngine;

public static class ServerCallHandler
{
    public static ServerConstants.ResponceStatusCodes? NextAnswer;

    public static void SyncMissionStart(MonoBehaviour caller, int energy, int health, float timeout, int attempt, int level, Action<ServerConstants.ResponceStatusCodes, string> callback)
    {
        ServerConstants.ResponceStatusCodes code = energy >= EnergyManager.EnergyPerMission ? ServerConstants.ResponceStatusCodes.Success : ServerConstants.ResponceStatusCodes.NotEnoughEnergy;
        caller.StartCoroutine(Answer(code, callback, null));
    }

    public static void SyncMissionComplete(MonoBehaviour caller, int energy, int health, float timeout, int killPoints, int xp, int gold, int cash, int attempt, int level, Action<ServerConstants.ResponceStatusCodes, string> callback)
    {
        caller.StartCoroutine(Answer(ServerConstants.ResponceStatusCodes.Success, callback, () =>
        {
            ServerPreference.AddCash(cash);
            ServerPreference.AddGold(gold);
            PreferenceManager.setXP(PreferenceManager.getXP() + xp);
            Constants.CachedServerData_GangBO.experiencePoints = PreferenceManager.getXP();
        }));
    }

    static IEnumerator Answer(ServerConstants.ResponceStatusCodes code, Action<ServerConstants.ResponceStatusCodes, string> callback, Action onSuccess)
    {
        yield return null;
        if (NextAnswer.HasValue)
        {
            code = NextAnswer.Value;
            NextAnswer = null;
        }
        if (code == ServerConstants.ResponceStatusCodes.Success && onSuccess != null) onSuccess();
        callback(code, code.ToString());
    }
}
